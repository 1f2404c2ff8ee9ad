using UnityEngine;

public class Sound : MonoBehaviour {

	// минимальное и максимальное расстояния воспроизведения звука
	private const int AUDIO_MIN_DISTANCE = 10;
	private const int AUDIO_MAX_DISTANCE = 100;

	// ключ для настроек звукопроигрывания
	public string muteOption_Name;
	
	// изначально звук воспроизводится
	private bool mute;

	private void Start () {
		// загрузить состояние звука
		LoadOptionMute();
		
		// добавить возможность воспроизведения звука
		AddAudioSource();
	}

	// загрузка состояния звука (включен/выключен)
	private void LoadOptionMute() {
		// загрузить состояние звуковой опции
		int iMute = -1;
		if(PlayerPrefs.HasKey(muteOption_Name)) {
			iMute = PlayerPrefs.GetInt(muteOption_Name);
		}

		if(iMute==0) {
			mute = false;
		}
		else if(iMute==1) {
			mute = true;
		}

		// установить флаг состояния звука 
		if(GameObject.Find("ButtonMute")) {
			GameObject.Find("ButtonMute").GetComponent<ButtonSwitch>().SetSwitch(mute);
		}
	}
	
	// добавление звука объекту
	private void AddAudioSource() {
		// звук объекту
		AudioSource audioClass = gameObject.AddComponent<AudioSource>();
		audioClass.rolloffMode = AudioRolloffMode.Linear;
		audioClass.minDistance = AUDIO_MIN_DISTANCE;
		audioClass.maxDistance = AUDIO_MAX_DISTANCE;
		audioClass.mute = mute;
	}

	// включение/отключение звука
	public void SetMute(bool _mute) {
		// состояние звука
		mute = _mute;
		
		// сохранить состояние звуковой настройки
		int iMute = 0;
		if(mute) 
		{
			iMute = 1;
		}
		else if(!mute) 
		{
			iMute = 0;
		}
		if(PlayerPrefs.HasKey(muteOption_Name)) {
			PlayerPrefs.SetInt(muteOption_Name, iMute);
			PlayerPrefs.Save();
		}

		// заглушить
		gameObject.audio.mute = mute;
	}	
	
	public void PlaySound(string _soundName)
	{
		// менеджер ресурсов
		ResourceManager resourceManager = GameObject.FindGameObjectWithTag("ResourceManager").GetComponent<ResourceManager>();
		
		audio.clip = resourceManager.LoadResSound(_soundName);
		audio.Play();
	}
}
