using UnityEngine;

public class StarManager : MonoBehaviour {
	// список названий текстур для меняющихся звезд
	public string[] starTex_Name;

	// имя ключа настроек для хранения текущей страницы звездной карты
	public string levelPageOption_Name;

	// родитель для элементов управления с кнопками
	public GameObject parent;

	// префаб звездного элемента
	public GameObject starLevelPrefab;
	public GameObject numLevelPrefab;
	
	public string achievementsStrOption_Name;
	
	// двумерный массив со звездами
	private GameObject[,] stars;
	private GameObject[,] numLevel;
	
	// ширина строки для размещения объектов
	public int columnCount = 5;

	// высота строки для размещения объектов
	public int rowCount = 8;

	public int countLevels = 150;

	private int curPage; 
	private int maxPage; 
	
	private string achievementsStr;

	void Start () {
		//получить номер текущей звездной страницы
		if (PlayerPrefs.HasKey (levelPageOption_Name)) {
			curPage = PlayerPrefs.GetInt(levelPageOption_Name); 
		}
		
		// определить номер последней страницы по количеству уровней
		maxPage = Mathf.CeilToInt((float)countLevels/(float)(columnCount* rowCount));
		
		if (PlayerPrefs.HasKey (achievementsStrOption_Name)) {
			achievementsStr = PlayerPrefs.GetString (achievementsStrOption_Name);
		}
		
		// инициализировать положение и размер панели 
		InitBackPanel();
		// инициализировать звезды уровней
		InitStars();
		// задействовать заранее определенную страницу звездной карты
		SetPage(curPage);
	}
	
	// инициализация положения и масштаба панели
	private void InitBackPanel() {
		// размер верхней панели
		Vector2 buttonSize = GameObject.Find("UpPanel").GetComponent<DisplayTexture>().GetTextureSize();
		
		// нижний отступ
		float verticalOffset = 0.03f * Screen.height;
		
		// размер звездной панели
		Vector2 pageSize = new Vector2();
		// берем высоту экрана без верхней панели за вычетом нижнего отступа
		pageSize.y = Screen.height - buttonSize.y - verticalOffset;
		// рассчитать ширину 
		pageSize.x = pageSize.y * ((float)columnCount/(float)rowCount);
		
		// задать положение панели в центре по горизонтали
		Vector2 panelPos = new Vector2();
		panelPos.x = (Screen.width-pageSize.x)*0.5f;
		panelPos.y = (Screen.height+buttonSize.y-pageSize.y)*0.5f;
		
		if (parent) {
			// задать начальные координаты панели		
			parent.GetComponent<BackPanel>().SetPanelPos(panelPos);
			// задать размер панели
			parent.GetComponent<BackPanel>().SetPanelSize(pageSize);
		}
	}
	
	// инициализация объектов уровней
	private void InitStars() {
		// массив звезд выбора уровней
		stars	 = new GameObject[columnCount,rowCount];	
		
		// массив чисел возле звезд
		numLevel = new GameObject[columnCount,rowCount];
		
		// назначить звездам координаты, сохранить ссылку на объект звезды
		for(int i=0; i<rowCount;i++) {
			for(int j=0; j<columnCount;j++) {				
				// создать звезду
				stars[j,i] = Instantiate(starLevelPrefab, Vector3.zero, Quaternion.identity) as GameObject;
				
				// создать число рядом
				numLevel[j,i] = Instantiate(numLevelPrefab, Vector3.zero, Quaternion.identity) as GameObject;
				
				stars[j,i].GetComponent<ButtonGeneric>().SetParent(parent.transform);
				stars[j,i].GetComponent<ButtonGeneric>().SetPosPercent((j+0.5f)/columnCount*100f, (i+0.58f)*(100/rowCount+0.25f));

				Vector2 curPos  = stars[j,i].GetComponent<ButtonGeneric>().GetCenterPosition();
				
				numLevel[j,i].GetComponent<DrawNumber>().SetStartPos(curPos);
				
				numLevel[j,i].transform.parent = parent.transform;				
			}
		}
	}
	
	// изменить состояния всех звезд уровней
	private void SetPage(int _curPage) {
		
		// изменить уже существующий набор звезд
		int iCur = 1; 
		for(int i=0; i<rowCount;i++) {
			for(int j=0; j<columnCount;j++) {

				int iAch = iCur++ + (columnCount* rowCount)*(_curPage-1);
								
				if(iAch<=countLevels) {
					char achCh = achievementsStr[iAch-1];
					int achInt = int.Parse(achCh + "");					
					string texName = starTex_Name[achInt];  
										
					stars[j,i].GetComponent<ButtonGeneric>().enabled = true;
					
					numLevel[j,i].GetComponent<DrawNumber>().DrawValue(iAch);
					
					// установить соответствующую ему текстуру
					stars[j,i].GetComponent<ButtonGeneric>().SetTexture(texName);
					
					// установить UID
					stars[j,i].GetComponent<ButtonGeneric>().SetUid(iAch);					
				}
				else {
					stars[j,i].GetComponent<ButtonGeneric>().enabled = false;
					
					numLevel[j,i].GetComponent<DrawNumber>().DrawValue(-1);
				}
			}
		}
	}
	
	public int GetAchievement(int curLevel) {
		char achCh = achievementsStr[curLevel-1];
		int achInt = int.Parse(achCh + "");
		return achInt ;
	}
	
	// вызывается при переключении списка страницы вправо
	public void NextPage() {
		// определить номер текущей страницы
		++curPage;
		
		// перескок на первую страницу
		if(curPage>maxPage) {
			curPage = 1;
		}

		// сохранить номер текущей звездной страницы
		if (PlayerPrefs.HasKey (levelPageOption_Name)) {
			PlayerPrefs.SetInt(levelPageOption_Name, curPage);
			PlayerPrefs.Save();
		}
		
		// установить звездную страницу
		SetPage(curPage);
	}
	
	// вызывается при переключении списка страницы влево
	public void PrevPage() {
		// определить номер текущей страницы
		--curPage;
		
		// перескок на последнюю страницу
		if(curPage<1) {
			curPage = maxPage;
		}
		
		// сохранить номер текущей звездной страницы
		if (PlayerPrefs.HasKey (levelPageOption_Name)) {
			PlayerPrefs.SetInt(levelPageOption_Name, curPage);
			PlayerPrefs.Save();
		}

		// установить звездную страницу
		SetPage(curPage);
	}	
}
