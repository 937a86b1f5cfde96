using UnityEngine;

public class Navigator : MonoBehaviour {

    public GameObject target;
    Transform myTransform;
    Vector3 targetCalc;

    
	// Use this for initialization
	void Start ()
	{

		myTransform = transform;
        
	}

    public void SetTarget(GameObject _target)
    {
        target = _target;
        // The target position is captured once, so a moving target is not followed.
        targetCalc = _target.transform.position;
    }
	
    void FixedUpdate()
    {

        if (target)
        {
            // Determine which direction to rotate towards
            Vector3 targetDir = targetCalc - myTransform.position;

            // The step size is equal to speed times frame time.
            float step = 7 * Time.deltaTime;

            // Turns up to 7 radians per second. A magnitude delta of 0 keeps the direction's
            // length unchanged.
            Vector3 newDir = Vector3.RotateTowards(myTransform.forward, targetDir, step, 0.0F);

            // Turn a step closer towards the target.
            myTransform.rotation = Quaternion.LookRotation(newDir);

        }
        
    }


}
