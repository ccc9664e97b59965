using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class MainGame : MonoBehaviour {
	public HotelGuest[] HotelGuests;
	public Robber[] Robbers;
	/// <summary>
	/// Set in Awake; Instance logs an error when it is read before that or with no MainGame in the
	/// scene.
	/// </summary>
	static MainGame instance;
	
	public GameObject guestPrefab;
	public GameObject guardPrefab;
	public Transform poolAvailableGuestWave;
	public GameObject wavePrefab;
	
	public bool endGame;			// Flag end game
	public bool playing;			// flag que indica se o usuario está jogando
	public bool changingLevel;		// flag que indica se está pronto para mudar de level
	public bool editingHotel;
	public bool paused;

	public float timeToNextLevel;	// tempo que tempo antes de trocar de level
	public float timePlaying;		// há quanto tempo o usuario está no mesmo level
	public int qytWaveGuests;
	
	[HideInInspector]public List<Door> availableDoors = new List<Door>();
	[HideInInspector]public List<Door> usingDoors = new List<Door>();
	[HideInInspector]public Guard[] guards = new Guard[6];
	public List<GuestWave> availableGuestsWave = new List<GuestWave>();
	public List<int> availableFloorWave;
	public List<GameObject> availableWaves = new List<GameObject>();
	public List<GameObject> usingWaves = new List<GameObject>();

	List<Door> doors = new List<Door>();

	//o index do chao atual da wave
	int actualWaveFloor = 1;
	//as posições possíveis para começar a wave
	float[] startWavePosition = {-2.1f, 2.1f};
	//a taxa de abertura das portas
	public float openDoorRate = 1.5f;
	//o tempo para o próximo level
	public float nextLevelDistance = 5.0f;
	//se na ultima fase spawnou wave
	bool spawnedWaveInLastLevel;

	/// <summary>
	/// Assigned in Awake so other scripts can use Instance from their own Start.
	/// </summary>
	void Awake() {
		instance = this;
	}

	void Start(){
		//analytics chartboost adds
		GoogleAnalytics.Initialize();	
		GoogleAnalytics.LogScreen("MainMenu");
		//popup para avaliar app (so depois de dar play 2 vezes)
		if(!GameManager.Instance.rated)
		{
			// Sessions are counted only while the game is unrated; the rate popup opens exactly at
			// the second one.
			GameManager.Instance.QtySessions++;
			if(GameManager.Instance.QtySessions == 2)
			{
				GuiManager.Instance.popupRateMenu.SetActive(true);
			}
		}
		
		// No interstitial on the very first launch, while the tutorial opens.
		if(GameManager.Instance.ads && !GameManager.Instance.firstPlay)
		{
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
			ChartboostSDK.Chartboost.cacheMoreApps(ChartboostSDK.CBLocation.Default);
		}
		
		if(GameManager.Instance.firstPlay)
			GuiManager.Instance.popupTutorial.OpenPopup();
		// Floor numbers 1 to 3 that a wave may still use; each wave takes one until StartGame
		// refills the list.
		availableFloorWave = new List<int>{ 1, 2, 3 };
		
		InstantiateGuards();
		// The pool of 18 wave guests is enough for three waves of 6.
		InstantiateGuestsWave(18);
		
		SoundManager.Instance.crossDuration = 0.5f;
		SoundManager.Play(GameManager.Instance.musicMenu, true);
	}
	
	// Update is called once per frame
	void Update () {
		// changingLevel keeps this from firing again until IncreasceOpenDoorRate clears it.
		if(playing && !changingLevel)
		{
			timePlaying += Time.deltaTime;
			if(timePlaying >= timeToNextLevel)
			{
				PrepareToChangeLevel();
			}
		}
	}
	
	//faz o pause quando há uma interrupção
	void OnApplicationPause(bool pauseStatus) {
		if(pauseStatus == true && playing == true)
		{
			GuiManager.Instance.ButtonPause();
		}
	}
	
	//prepara para mudar o level do jogo
	void PrepareToChangeLevel()
	{
		// Door spawning stops until IncreasceOpenDoorRate restarts it at the new rate.
		changingLevel = true;
		//para de abrir portas e spawnar guests
		CancelInvoke("OpenDoor");
		
		//aumentando a nextLevelDistance
		nextLevelDistance += 3.0f;
		
		//adicionando mais tempo para o proximo level
		timeToNextLevel += nextLevelDistance;
		// Levels grow longer each time: starting at 5, the first change comes at 5 s, the next at
		// 5+8=13, then 13+11=24.
		print ("AUMENTA LEVEL!");
	}

	//função para mudar o level do jogo
	public void ChangeLevel()
	{
		if(!endGame)
		{
			//fazendo com que a wave possa ser spawanda com menos frequência
			if(Random.Range(0f, 1f) <= 0.1f)
			{
				if(!spawnedWaveInLastLevel)
				{
					spawnedWaveInLastLevel = true;
					GuiManager.Instance.StartCoroutine("AnimateWave");
					AchievementManager.Instance.AddProgressToAchievement("noisemaker", 1f);
				}
				else
				{
					spawnedWaveInLastLevel = false;
					GuiManager.Instance.StartCoroutine("AnimateChangeLevel");
				}
			}
			else
			{
				spawnedWaveInLastLevel = false;
				GuiManager.Instance.StartCoroutine("AnimateChangeLevel");
			}
		}
	}

	//esconder todos os guardas
	public void FadeOutGuards()
	{
		// Assumes all six guards exist, so it must run after InstantiateGuards.
		for (int i = 0; i < guards.Length; i++) 
		{
				HOTween.To(guards[i].GetComponent<tk2dSprite>(), 2.0f,
				           new TweenParms().Prop("color", new Color(1f, 1f, 1f, 0f)));
		}
	}

	//fazer os guardas irem aparecendo gradativamente
	public void FadeInGuards()
	{
		for (int i = 0; i < guards.Length; i++) 
		{
			HOTween.To(guards[i].GetComponent<tk2dSprite>(), 2.0f,
			           new TweenParms().Prop("color", new Color(1f, 1f, 1f, 1f)));
		}
	}

	//função para aumentar a taxa de abertura das portas
	public void IncreasceOpenDoorRate()
	{
		CancelInvoke("OpenDoor");
		// From 1.5 the interval drops 0.25 per level down to 0.25 s. It only drops 0.01 while
		// between 0.2 and 0.5, so with the shown start values it stops at 0.25.
		if(openDoorRate >= 0.5f)
			openDoorRate -= 0.25f;
		else if(openDoorRate > 0.2f)
			openDoorRate -= 0.01f;
		// InvokeRepeating keeps its rate from the call, so it is cancelled and restarted to use
		// the new interval.
		InvokeRepeating("OpenDoor", 1.0f, openDoorRate);
		// Clearing this lets Update count towards the next level again.
		changingLevel = false;
	}

	//adiciona a pool de portas para spawnar guests
	public void RegisterDoor(Door door)
	{
		doors.Add(door);
		availableDoors.Add(door);
	}

	//abre uma porta aletoriamente
	void OpenDoor()
	{
		// Only doors in availableDoors are picked, so a door that is already open cannot be chosen
		// twice.
		if(playing && availableDoors.Count > 0)
		{
			availableDoors[Random.Range(0, availableDoors.Count)].Open();
		}
	}

	//função para finalizar do jogo
	public void EndGame()
	{
		// Checks use only this run's money, before it is added to the total.
		if(GameManager.Instance.Money == 0)
			AchievementManager.Instance.SetCompleteAchievement("bigfail");
		else if(GameManager.Instance.Money >= 2000)
			AchievementManager.Instance.SetCompleteAchievement("moneymaker");
		
		AchievementManager.Instance.AddProgressToAchievement("businessman", GameManager.Instance.Money);
		AchievementManager.Instance.AddProgressToAchievement("moneytree", GameManager.Instance.Money);
		
		Debug.Log("END GAME");
		endGame = true;
		playing =false;
		CancelInvoke("OpenDoor");
		GuiManager.Instance.StopCoroutine("AnimateWave");
		GuiManager.Instance.StopCoroutine("AnimateChangeLevel");
		GuiManager.Instance.animateSumMoney.Animate(GameManager.Instance.TotalMoney, GameManager.Instance.Money);
		//adiciona o dinheiro ganho ao dinheiro total
		GameManager.Instance.TotalMoney += GameManager.Instance.Money;
		GuiManager.Instance.EndGame ();
	}

	//função para terminar o jogo (acaba a wave e fecha as portas)
	public void FinishGame()
	{
		endGame = true;
		playing =false;
		CancelInvoke("OpenDoor");
		// Always takes index 0, so each EndGame call is expected to remove its wave from
		// usingWaves.
		for(int length = usingWaves.Count, j = 0; j < length; j++)
		{
			usingWaves[0].GetComponent<Wave>().EndGame();
		}
		for(int length = usingDoors.Count, j = 0; j < length; j++)
		{
			// Always index 0, so each CloseNowEndGame is expected to remove the door from
			// usingDoors.
			usingDoors[0].CloseNowEndGame();
		}
		for (int i= 0; i < guards.Length; i++) 
		{
			guards[i].gameObject.SetActive(false);
		}
		
		// Restores normal speed in case time was scaled during the run.
		Time.timeScale = 1f;
	}

	//função para finalizar a wave
	public void FinishWave()
	{
		foreach(GameObject wave in usingWaves)
			wave.GetComponent<Wave>().FinishWave();
	}

	/*
	 *função para spawnar uma wave, pega uma wave na poule e dispõe de guests como sendo ladrões e guests normais.
	 */
	//função para criar uma wave nova
	public void NewWave(int qty)
	{
		// At most three waves can run at once, one per floor; qty above the floors left makes the
		// loop index an empty list and throw.
		if(availableFloorWave.Count > 0)
		{
			for(int i = 0; i < qty; i++)
			{
				print ("WAVE");
				float actualPosition = 0;
				int randomPosition = Random.Range(0, availableFloorWave.Count);
				// Floors 1 to 3 map to the wave heights; the chosen floor is removed so waves
				// never share a floor.
				actualWaveFloor = availableFloorWave[randomPosition];
				switch(actualWaveFloor)
				{
					case 1: actualPosition = -1.46f; 	break;
					case 2: actualPosition = -0.46f; 	break;
					case 3: actualPosition = 0.54f; 	break;
				}
				availableFloorWave.Remove(actualWaveFloor);
				
				// Each wave takes 6 guests from the pool and starts at the left or right edge at
				// random.
				StartWave(6, new Vector3(startWavePosition[Random.Range(0, startWavePosition.Length)], actualPosition, -0.1f));
			}
		}
	}
	
	//função para instanciar a pool de guests da wave
	void InstantiateGuestsWave(int qty, Vector3 startPosition)
	{
		for(int i = 0; i < qty; i++)
		{
			GameObject guest = Instantiate(guestPrefab, new Vector3(-2.1f, 0.47f, -0.1f), Quaternion.identity) as GameObject;
			availableGuestsWave.Add(guest.GetComponent<GuestWave>());
			availableGuestsWave[availableGuestsWave.Count - 1].transform.parent = poolAvailableGuestWave;
		}
		StartCoroutine(Wave(qty, startPosition));
	}
	
	//função para instanciar a pool de guests da wave
	void InstantiateGuestsWave(int qty)
	{
		for(int i = 0; i < qty; i++)
		{
			GameObject guest = Instantiate(guestPrefab, new Vector3(-2.1f, 0.47f, -0.1f), Quaternion.identity) as GameObject;
			availableGuestsWave.Add(guest.GetComponent<GuestWave>());
			availableGuestsWave[availableGuestsWave.Count - 1].transform.parent = poolAvailableGuestWave;
		}
	}

	//função para iniciar uma wave
	void StartWave(int qty, Vector3 startPosition)
	{
		StartCoroutine(Wave(qty, startPosition));
	}

	//função que cuida da animação da wave
	IEnumerator Wave(int qty, Vector3 startPosition)
	{
		//não há waves na pool de waves disponiveis
		if(availableWaves.Count <= 0)
		{
			// A new wave object is made only when the pool is empty, so the wave pool grows on
			// demand.
			availableWaves.Add(Instantiate(wavePrefab) as GameObject);
		}
		
		GameObject currentWave = availableWaves[0];
		currentWave.GetComponent<Wave>().floor = actualWaveFloor;
		usingWaves.Add(availableWaves[0]);
		availableWaves.Remove(availableWaves[0]);
		
		//cria a array de guests da wave
		GuestWave[] currentGuestsWave = new GuestWave[qty];
		
		//pegando os guestswave livres da pool e adicionando dentro da array
		for(int i = 0; i < qty; i++)
		{
			// The pool must hold at least qty guests, or indexing the emptied list throws.
			currentGuestsWave[i] = availableGuestsWave[0];
			availableGuestsWave.Remove(availableGuestsWave[0]);
		}
		
		//espera .3 segundos antes de colocar cada guest
		for(int i = 0; i < qty; i++)
		{
			// Guests enter 0.3 s apart, so a wave of 6 takes 1.8 s to fill.
			yield return new WaitForSeconds(0.3f);
			currentGuestsWave[i].transform.parent = currentWave.transform;
			currentGuestsWave[i].transform.localPosition = startPosition;
			currentGuestsWave[i].gameObject.SetActive(true);
			Wave waveTemp = currentWave.GetComponent<Wave>();
			GuestWave guestWaveTemp = currentGuestsWave[i].GetComponent<GuestWave>();
			guestWaveTemp.wave = waveTemp;
			// The first guest is always a hotel guest. Middle guests are hotel guests 40% of the
			// time, and the last becomes a robber if none has appeared, so each wave of more than
			// one guest has at least one robber.
			if(i > 0)
			{
				//se for um guest do meio dispõe os ladrões e hotelguests aleatoriamente
				if(i < qty - 1)
				{
					if(Random.Range(0f, 1f) <= 0.4f)
					{
						waveTemp.AddHotelGuest(guestWaveTemp);
						guestWaveTemp.SetGuest("HotelGuest", "HotelGuestWave");
					}
					else
					{
						waveTemp.AddRobber(guestWaveTemp);
						guestWaveTemp.SetGuest("Robber", "RobberWave");
					}
				}
				//ultimo guest: ladrão caso ainda não haja nenhum na wave
				else if(guestWaveTemp.wave.qtyRobber == 0)
				{
					waveTemp.AddRobber(guestWaveTemp);
					guestWaveTemp.SetGuest("Robber", "RobberWave");
				}
				else
				{
					waveTemp.AddHotelGuest(guestWaveTemp);
					guestWaveTemp.SetGuest("HotelGuest", "HotelGuestWave");
				}
			}
			//primeiro guest anda na frente de todos portanto sempre é um hotelguest
			else
			{
				waveTemp.AddHotelGuest(guestWaveTemp);
				guestWaveTemp.SetGuest("HotelGuest", "HotelGuestWave");
			}
		}
	}

	//pega um hotelguest randomico
	public HotelGuest GetRandomHotelGuest()
	{
		return HotelGuests[Random.Range(0, HotelGuests.Length)];
	}

	//pega um robber randomico
	public Robber GetRandomRobber()
	{
		return Robbers[Random.Range(0, Robbers.Length)];
	}

	//função para iniciar o jogo novamente
	public void PlayAgain()
	{
		CancelInvoke("OpenDoor");
		// Always index 0, so CloseDoorNow must remove the door from usingDoors.
		for(int length = usingDoors.Count, j = 0; j < length; j++)
		{
			usingDoors[0].CloseDoorNow();
			print ("dasd");
		}
		StartGame();
	}

	// Funçao responsável por iniciar o jogo efetivamente
	public void StartGame()
	{
		GameManager.Instance.qtyJogadas++;
		GameManager.Instance.QtyPlays++;
		
		// The interstitial is cached only when one is already available.
		if(GameManager.Instance.ads && GameManager.Instance.firstPlay)
		{
			if(ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
				ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
		}
		
		GuiManager.Instance.activeMenu = GuiManager.Instance.menuInGame;
		paused = false;
		GameManager.Instance.musicPitch = 1.0f;
		SoundManager.SetPitchMusic(1.0f);
		SoundManager.Instance.crossDuration = 0.5f;
		SoundManager.Play(GameManager.Instance.musicIngame, true);
		GameManager.Instance.StartGame();
		
		//esconde o fim de jogo caso seja o segundo jogo que o jogador está jogando
		GuiManager.Instance.endGameObjects.transform.localScale = new Vector3(0f, 0f, 0f);
		GuiManager.Instance.backgroundMaskEndGame.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 0f);
		
		//indica que na fase passada não spawnou wave
		spawnedWaveInLastLevel = false;
		
		// Guards above the chosen count are not set here, so they keep whatever state they had
		// before.
		SetGuards(GameManager.Instance.qtyGuards);
		availableFloorWave = new List<int>{ 1, 2, 3 };
		timePlaying = 0;
		endGame = false;
		changingLevel = false;
		playing = true;
		// Level timing and door rate go back to their starting values, matching the reset in
		// IncreasceOpenDoorRate.
		timeToNextLevel = 5;
		nextLevelDistance = 5;
		openDoorRate = 1.5f;
		InvokeRepeating("OpenDoor", 1, openDoorRate);
	}

	// Instanciando guardas do jogo
	void InstantiateGuards()
	{
		for(int i = 0; i < guards.Length; i++)
		{
			GameObject guard = Instantiate(guardPrefab, new Vector3(-2.1f, 0.54f, -0.13f), Quaternion.identity) as GameObject;
			guards[i] = guard.GetComponent<Guard>();
		}
	}

	//setando os guardas atraves da quantidade de guardas
	void SetGuards(int qty)
	{
		// Guards alternate sides and floors in a fixed order; qty above 6 acts as 6.
		if(qty != 0)
		{
			if(qty >= 1)
				guards[0].SetGuard("left", 3);
			
			if(qty >= 2)
				guards[1].SetGuard("right", 2);
			
			if(qty >= 3)
				guards[2].SetGuard("left", 1);
			
			if(qty >= 4)
				guards[3].SetGuard("right", 3);
			
			if(qty >= 5)
				guards[4].SetGuard("left", 2);
			
			if(qty >= 6)
				guards[5].SetGuard("right", 1);
		}
	}
	 
	public static MainGame Instance
	{
		get
		{	     
			if (instance == null)
			{
				Debug.LogError("MainGame script instance does not exist");
			}           
			return instance;
		}
	}

	public bool CanShowAd()
	{
		return GuiManager.Instance.CheckScreenAds();
	}
}
