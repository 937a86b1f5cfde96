// Stand-in for Edy's Vehicle Physics (namespace EVP): the vehicle members the scripts call, with no physics.
using UnityEngine;

namespace EVP
{
	public class VehicleController : MonoBehaviour
	{
		/// <summary>
		/// Forward speed in m/s, from the Rigidbody.
		/// </summary>
		public float speed => Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward);
	}

	public class VehicleStandardInput : MonoBehaviour
	{
		/// <summary>
		/// While true the car gets no throttle, so it stands.
		/// </summary>
		public bool FuelEnded;

		void FixedUpdate()
		{
			if (FuelEnded)
				GetComponent<Rigidbody>().velocity = Vector3.zero;
		}

		/// <summary>
		/// Lifts the car and keeps only its yaw.
		/// </summary>
		public void ResetCar()
		{
			transform.position += Vector3.up;
			transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
		}
	}

	public class VehicleDamage : MonoBehaviour
	{
		/// <summary>
		/// No meshes are deformed here, so there is nothing to restore but the word of it.
		/// </summary>
		public void ResetMeshes() => Debug.Log("VehicleDamage: meshes restored");
	}

	public class VehicleCameraController : MonoBehaviour
	{
		public int cameraMode;
		public int cameraModeCount = 3;

		public void NextCameraMode()
		{
			cameraMode = (cameraMode + 1) % cameraModeCount;
			Debug.Log("VehicleCameraController: camera mode " + cameraMode);
		}
	}
}
