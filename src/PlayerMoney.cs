using UnityEngine;

/// <summary>
/// Keeps the balance in PlayerPrefs alongside a hash of it. A balance whose hash does not match is
/// reset to 0.
/// </summary>
public class PlayerMoney : MonoBehaviour {

    public string preface; //для вывода "денег" $//вывод валюты
    

	public bool withSound;    //чтобы отключить звук, если мы не подгрузили аудиофайл
    string clickSound = "coin_bay";

    private int money;

    GUIController guiCtrl;
    GarageGUIController garageGuiCtrl;

    private void Awake()
    {
		//получим ссылку на управление интерфейсом
		guiCtrl = GetComponent<GUIController>();
		//получим ссылку для отображения количества денег
        garageGuiCtrl = GetComponent<GarageGUIController>();

    }

    void Start () {
		//Upload sound .. если в параметрах активирован воспроизведение звука при получении денег
        if (withSound)
        {
            // The AudioSource is added at runtime. Play below relies on this only happening when
            // withSound is set.
            gameObject.AddComponent<AudioSource>();
            GetComponent<AudioSource>().clip = Resources.Load(clickSound) as AudioClip;
            GetComponent<AudioSource>().playOnAwake = false;
        }
		//upload player money
		//вызов метода получения загрузки денег
        LoadMoney();
	}

	void LoadMoney(){

        string moneyVerify = null;
        string moneyVerifyParam = null;
        string verifyFeld = Utilities.moneyVerifyField;
		//Если есть информация о количестве денег - получим её
		if (PlayerPrefs.HasKey ("money")) {
			
			money = PlayerPrefs.GetInt ("money");
            // Same formula as SaveMoney, the amount text followed by Utilities.verifyField. The
            // two must change together or every saved balance resets.
            moneyVerifyParam = Utilities.Md5Sum(money + Utilities.verifyField);//получили хеш
        }
		
		//если есть поле валидации денег - получим
		if (PlayerPrefs.HasKey (verifyFeld)) {
            moneyVerify = PlayerPrefs.GetString(verifyFeld);//получили хеш из памяти
        }
		
        //если параметр денег не равен нулю и он не равен хешу
        //ставится перерасчет в ноль
        //и переписывается
		if (moneyVerifyParam != null && !moneyVerifyParam.Equals (moneyVerify)) {
			
			money = 0;
            SaveMoney ();
		}

        // On load only one display is used, the main GUI first. AddMoney updates both.
        if (guiCtrl)
        {//если интерфейс к этому времени был определен
            guiCtrl.ShowMoney(preface + string.Empty + money);
        } else if (garageGuiCtrl)
        {//если гаражный интерфейс определен, то выводится в гараже
			garageGuiCtrl.ShowMoney (preface+string.Empty+money);
		}
	}

    //метод вывода количества денег
    public int GetMoney() {
		return money;
	}

    //метод изменения количества денег
    public void AddMoney(int _money, bool sound)
    {
        // No bounds are applied, so a negative amount subtracts.
        money += _money;//увеличили на количество монет

        // Saving writes the balance and hash together before the display update.
        SaveMoney();//скорректировали хеш сумму и записали

        if (guiCtrl)
        {//если интерфейс к этому времени был определен
            guiCtrl.ShowMoney(preface + string.Empty + money, new Color(1,0,0,0.5f));
        }
        if (garageGuiCtrl)
        {
            garageGuiCtrl.ShowMoney(preface + string.Empty + money, new Color(1, 0, 0, 0.5f));//а есл ели что то выводится полупрозрачный фон
        }

        /* Играть звук при смене валюты. */
        if (withSound && sound)//если воспроизведение звука разрешено и не отключено в данном вызове метода
            GetComponent<AudioSource>().Play();
    }
	
	//метод сохранения
	void SaveMoney(){
        PlayerPrefs.SetInt ("money", money);//записать деньги
        PlayerPrefs.SetString (Utilities.moneyVerifyField, Utilities.Md5Sum(money + Utilities.verifyField));
	}
}
