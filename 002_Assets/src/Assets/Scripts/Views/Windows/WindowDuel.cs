/*
 * Runs the duel window's three tabs: the request list, the accepted-duels list and a form for
 * sending a new request. Duel lists arrive through Game.Duels events subscribed in Awake.
 * CreateWidgets then prunes stale widgets and adds one widget per duel into RequestGrid or
 * DuelsGrid, tracked by duel Id in _widgets. Widget callbacks such as Accept or AddCallback move a
 * duel between grids by removing its widget and adding another kind. The bet arrays filled in
 * Awake are indexed by currentBetId in the form, its dialog, the send coroutine and the info
 * panel.
 */
using System;
using UnityEngine;
using com.VelteRel;
using System.Collections;
using System.Collections.Generic;
using com.VelteRel.Duels.Data;
using com.VelteRel.Dialogs;
using com.VelteRel.Configuration.Data;


//эта функция используется для создания виджетов заявок на дуель
public class WindowDuel : NGUIWindow
{
	/// <summary>
	/// Builds the per-duel argument for a new widget, binding the duel to this window's callbacks.
	/// </summary>
	private delegate IWindowDuelWidgetArg SetParameterToWidget(Duel duel);

	public WindowDuelApprovedWidget DuelApprovedWidgetPref;
	public WindowDuelApprovedWidget DuelFacebookApprovedWidgetPref;

	public WindowDuelRequestWidget DuelRequestWidgetPref;
	public WindowFoundDuelWidget DuelFoundWidgetPref;
	public WindowPendingDuelWidget DuelPendingWidgetPref;


	//нужны для переключения вкладок внутри окна
	public Transform DuelRequestListTab;
	public Transform DuelListTab;
	public Transform DuelSendRequestTab;

	/// <summary>
	/// Static, so firing it from any instance restyles the tab buttons of every enabled WindowDuel.
	/// </summary>
	private static event Action<UIButton> tabIsTaped;

	//для эффекта перехода между кнопками
	private void OnEnable()
	{
		// Paired with the removal in OnDisable, so disabled windows are not restyled.
		WindowDuel.tabIsTaped += this.ActivateTab;
	}

	/// <summary>
	/// Resets all three tab buttons to the plain sprite first, then marks only the tapped one as
	/// pressed.
	/// </summary>
	private void ActivateTab (UIButton tabButton)
	{
		duelRequestList.normalSprite =
		duelList.normalSprite =
			duelSendRequest.normalSprite = "upfrbutton";

		tabButton.normalSprite = "upfrbutton_p";
	}

	private void OnDisable()
	{
		WindowDuel.tabIsTaped -= this.ActivateTab;
	}


	public UIGrid DuelsGrid;
	public UIGrid RequestGrid;


	//кнопки переключения вкладок
	public UIButton duelRequestList;
	public UIButton duelList;
	public UIButton duelSendRequest;

	//панели для добавления новой заявки и вывода информации о сделанной
	public GameObject panelRequest;
	public GameObject panelInfo;
	//на ней информация о заявке после ее создания
	public UILabel panelInfoBet;
	public UILabel panelInfoUserName;
	public UILabel panelInfoScheduled;

	public UIButton createRequestButton;

	//кнопки выбора ставки для заявки на дуель
	public UIButton[] betsButton;
	//массив значений валюты
	private int[] betsValue;
	//массив id ставок 
	private int[] betsId;


	//id выбранной ставки 
	private int currentBetId;

	/// <summary>
	/// Start and end of the duel window as "HH:mm" text, shown on the info panel.
	/// </summary>
	private string scheduledAt;
	private string scheduledTo;

	//ввод времени дуели лейблы
	public UILabel startHours;
	public UILabel startMinutes;
	//нужны для вывода минут для предыдущаего времени, переключения не выполняют
	public UILabel minutesInfo;

	//для перемещения виджетов заявок
	public UIScrollView ScrollView;
	public DuelRequestCountWidget DuelRequestCountWidget;
	public HourglassWaitingWidget HourglassWaitingWidget;
	private int _requestCount;

	//аоходящиеся в окне активные дуели
	private List<HasParameter> _widgets;

	/// <summary>
	/// Casts the base parameter, so a parameter that is not an IWindowDuelArg fails here with an
	/// invalid cast.
	/// </summary>
	public IWindowDuelArg Parameter
	{
		get
		{
			return (IWindowDuelArg) base.Parameter;
		}
		set
		{
			base.Parameter = value;
		}
	}

	protected override void ReadParameter()
	{
		base.ReadParameter();
	}

	private void Awake()
	{
		if(HourglassWaitingWidget)
		{
			HourglassWaitingWidget.RenderQueueModifier.Targets = GetComponentsInChildren<UIWidget>();
			HourglassWaitingWidget.Play();
		}
		// Five slots: indexes 0 to 3 hold the four active bets, and index 4 is kept for the bet of
		// an already existing request (see PanelInfoOrRequest).
		betsValue = new int[5];
		betsId = new int[5];

		BetForDuels[] bets = Game.Configurations.Data.BetsForDuels.GetActiveBet(true);
		// Reads exactly four entries, so the active bet list must hold at least four.
		for(int i=0; i<4; i++)
		{
			betsId[i] = int.Parse(bets[i].Id);
			betsValue[i] = bets[i].Value;
		}
		
		currentBetId = -1;

		createRequestButton.isEnabled = false;
		
		if(_widgets == null) {
			_widgets = new List<HasParameter>();
		}

		if(DuelRequestCountWidget)
		{
		 DuelRequestCountWidget.Parameter = new DuelRequestCountWidgetArg();
		}
		// Both list events rebuild every grid; OnDestroy removes these handlers.
		Game.Duels.OnGotDuelList += CreateWidgets;
		Game.Duels.OnGotAcceptedDuelList += CreateWidgets;
	}

	/// <summary>
	/// Prunes first, then fills each grid per state: approved duels go to DuelsGrid, while waiting
	/// and pending duels go to RequestGrid.
	/// </summary>
	private void CreateWidgets()
	{
		RemoveEmptyWidgt();
		CreateWidgets(DuelState.approved, DuelApprovedWidgetPref, DuelsGrid,
			delegate(Duel duel) { return new WindowDuelApprovedWidgetArg(duel, Parameter.MainScreen, Play, RemoveFromDuels); }
			);
		CreateWidgets(DuelState.waiting, DuelRequestWidgetPref, RequestGrid,
		              delegate(Duel duel) { return new WindowDuelRequestWidgetArg(duel, Parameter.MainScreen, Accept, OpenDuelListTab); });
		CreateWidgets(DuelState.pending, DuelPendingWidgetPref, RequestGrid,
		              delegate(Duel duel) { return new WindowPendingDuelWidgetArg(duel, Parameter.MainScreen, RemoveFromRequest); });
		UpdateScrollView();
	}

	/// <summary>
	/// With more than three rows, scrolls to the bottom: the panel moves up and its clip offset
	/// moves down by the same amount. Example: 5 rows at cellHeight 100 give y = 200 and
	/// clipOffset.y = -200.
	/// </summary>
	private void UpdateScrollView()
	{
		if(DuelsGrid.transform.childCount > 3)
		{
			ScrollView.transform.localPosition
				= new Vector3(ScrollView.transform.localPosition.x, (DuelsGrid.transform.childCount - 3) * DuelsGrid.cellHeight, ScrollView.transform.localPosition.z);
			
			ScrollView.transform.GetComponent<UIPanel>().clipOffset = new Vector2(ScrollView.transform.GetComponent<UIPanel>().clipOffset.x, ((DuelsGrid.transform.childCount - 3) * DuelsGrid.cellHeight) * -1);
		}
	}

	/// <summary>
	/// Drops a widget whose duel Id is in the new list but whose shown state differs. AddWidget
	/// skips Ids already present, so this is what lets a duel that changed state get a widget of
	/// the right kind.
	/// </summary>
	private void CheckAndRemove(DuelState state, Duel[] duels)
	{
		if(duels != null && _widgets != null)
		{
		for(int i = 0; i < duels.Length; i++) {
			HasParameter del = _widgets.Find(c => c.Parameter is IWindowDuelWidgetArg && (c.Parameter as IWindowDuelWidgetArg).Id == duels[i].Id && (c.Parameter as IWindowDuelWidgetArg).State != state);
			if(del) {
				_widgets.Remove(del);
				GameObject.Destroy(del.gameObject);
				}
			}
		}
	}

	/// <summary>
	/// Keeps only widgets whose duel Id is still in Game.Duels.Data; widgets without a duel
	/// argument are dropped too.
	/// </summary>
	private void RemoveEmptyWidgt()
	{
		if(Parameter != null) {

			List<HasParameter> widgetsToRemove = new List<HasParameter> ();

			foreach(HasParameter widget in _widgets) {
				bool isExisted = false;
				IWindowDuelWidgetArg parameter = widget.Parameter as IWindowDuelWidgetArg;
				if(parameter != null) {
					if(Game.Duels.Data.Has(parameter.Id)) {
												{
						isExisted = true;
						}
					}
				}

				if(!isExisted){
					widgetsToRemove.Add(widget);		
				}
			}

			// Removal is done after the scan because changing a list inside its own foreach
			// throws.
			foreach(var widget in widgetsToRemove) {
				_widgets.Remove(widget);
				GameObject.Destroy(widget.gameObject);
			}

		}

	}
	
	/// <summary>
	/// The grid decides the source: RequestGrid reads all duels of the state, and DuelsGrid reads
	/// accepted ones. For any other grid, nothing is added and the grid is only repositioned.
	/// </summary>
	private void CreateWidgets(DuelState state, HasParameter pref, UIGrid grid, SetParameterToWidget setParameterToWidget)
	{
		Duel[] duels = null;

		if(grid.Equals(RequestGrid)) 
		{
			duels = Parameter.GetDuels(state);
		} 

		if(grid.Equals(DuelsGrid))	{
			duels = Parameter.GetAcceptedDuels(state);
		}

		CheckAndRemove(state, duels);
		if(duels != null) {
			for(int i = 0; i < duels.Length; i++) {
				AddWidget(duels[i], pref, grid, setParameterToWidget);
	}
		}

		grid.repositionNow = true;
	}

	/// <summary>
	/// Adds at most one widget per duel Id across both grids, so calling it again for a shown duel
	/// does nothing.
	/// </summary>
	private void AddWidget(Duel duel, HasParameter pref, UIGrid grid, SetParameterToWidget setParameterToWidget)
	{
		if(_widgets == null) {
			_widgets = new List<HasParameter>();
		}

		// Parents under the grid and resets the local transform so the grid's layout starts from a
		// known position and scale.
		if(_widgets.Find(c => c.Parameter is IWindowDuelWidgetArg && (c.Parameter as IWindowDuelWidgetArg).Id == duel.Id) == null) {
			UnityEngine.Object obj = GameObject.Instantiate(pref);
			if(obj) {
				HasParameter widget = obj as HasParameter;
				if(widget && setParameterToWidget != null && grid) {
					widget.transform.parent = grid.transform;
					widget.transform.localPosition = Vector3.zero;
					widget.transform.localRotation = Quaternion.identity;
					widget.transform.localScale = Vector3.one;
					widget.Parameter = setParameterToWidget.Invoke(duel);
					_widgets.Add(widget);

					return;
				}
			}

			// Reached when the prefab is not a HasParameter, or when the factory or grid is
			// missing; the fresh instance is destroyed at once instead of being left orphaned.
			GameObject.DestroyImmediate(obj);
		}
	}

	/// <summary>
	/// Looks up the widget by duel Id over all tracked widgets, whichever grid holds it.
	/// </summary>
	private void RemoveWidget(Duel duel, UIGrid grid)
	{
		if(_widgets == null) {
			_widgets = new List<HasParameter>();
		}
		
		HasParameter widget = _widgets.Find(c => c.Parameter is IWindowDuelWidgetArg && (c.Parameter as IWindowDuelWidgetArg).Id == duel.Id);
		if(widget != null) {
			_widgets.Remove(widget);
			GameObject.Destroy(widget.gameObject);
		}
	}

	/// <summary>
	/// Moves an accepted request from the request list to the duels list as an approved widget.
	/// Both grids re-layout.
	/// </summary>
	private void Accept(Duel duel) {		
		RemoveWidget(duel, RequestGrid);
		AddWidget(duel, DuelApprovedWidgetPref, DuelsGrid,
		          delegate(Duel data) { return new WindowDuelApprovedWidgetArg(data, Parameter.MainScreen, Play, RemoveFromDuels);});
		DuelsGrid.repositionNow = true;
		RequestGrid.repositionNow = true;
	}

	/// <summary>
	/// Calls base.Hide directly, so unlike the Hide override it does not call Parameter.Close.
	/// </summary>
	private void Play(Duel duel)
	{
		base.Hide();
	}

	private void RemoveFromDuels(Duel duel) {
		RemoveWidget(duel, DuelsGrid);
		DuelsGrid.repositionNow = true;
	}

	private void RemoveFromRequest(Duel duel) {
		RemoveWidget(duel, RequestGrid);
		RequestGrid.repositionNow = true;
	}
		
	/// <summary>
	/// Shows a found duel in DuelsGrid. Its add callback moves it to the request list as pending,
	/// and its remove callback just drops it. Reposition lays the grid out at once instead of
	/// setting the deferred flag.
	/// </summary>
	private void FoundDuelsCallback(Duel duel)
	{
		AddWidget(duel, DuelFoundWidgetPref, DuelsGrid,
			delegate(Duel data) { return new WindowFoundDuelWidgetArg(data, Parameter.MainScreen, AddCallback, RemoveFromDuels);});

		DuelsGrid.Reposition();
	}
	
	/// <summary>
	/// Replaces the found widget in DuelsGrid with a pending one in RequestGrid.
	/// </summary>
	private void AddCallback(Duel duel)
	{
		RemoveWidget(duel, DuelsGrid);

		AddWidget(duel, DuelPendingWidgetPref, RequestGrid,
		          delegate(Duel data) { return new WindowPendingDuelWidgetArg(data, Parameter.MainScreen, RemoveFromRequest);});
		DuelsGrid.repositionNow = true;
		RequestGrid.repositionNow = true;
	}

	public void Start()
	{
	}

	/// <summary>
	/// Each Open*Tab method activates one tab, hides the other two and restyles the buttons before
	/// refreshing that tab's data.
	/// </summary>
	public void OpenDuelRequestListTab()
	{
		if (DuelRequestListTab)	
		{
			DuelRequestListTab.gameObject.SetActive(true);
		}
		
		if (DuelListTab)
		{
			DuelListTab.gameObject.SetActive(false);
		}

		if (DuelSendRequestTab)
		{
			DuelSendRequestTab.gameObject.SetActive(false);
		}

		if (tabIsTaped != null)
			tabIsTaped (duelRequestList);

		// Widgets are not built here; they are built when the list event fires and calls
		// CreateWidgets.
		UpdateDuelList(null);
		UpdateScrollView();
	}
	
	public void OpenDuelListTab()
	{
		if (DuelRequestListTab)
		{
			DuelRequestListTab.gameObject.SetActive(false);
		}
		
		if (DuelListTab)
		{
			DuelListTab.gameObject.SetActive(true);
		}

		if (DuelSendRequestTab)
		{
			DuelSendRequestTab.gameObject.SetActive(false);
		}

		if (tabIsTaped != null)
			tabIsTaped (duelList);

		UpdateAcceptedDuelList();
	}
	
	public void OpenDuelSendRequestTab()
	{
		if (DuelRequestListTab)
		{
			DuelRequestListTab.gameObject.SetActive(false);
		}
		
		if (DuelListTab)
		{
			DuelListTab.gameObject.SetActive(false);
		}
		
		if (DuelSendRequestTab)
		{
			DuelSendRequestTab.gameObject.SetActive(true);
		}

		if (tabIsTaped != null)
			tabIsTaped (duelSendRequest);

		PanelInfoOrRequest();
	}

	/// <summary>
	/// Shows the info panel when the player already has a request, and otherwise resets the form to
	/// no bet and no time.
	/// </summary>
	private void PanelInfoOrRequest()
	{
		if (Game.Duels.Data.GetHasDuelRequest().BetId!=null)
		{
			// Uses spare slot 4 so the existing request's bet does not overwrite one of the four
			// selectable bets.
			currentBetId = 4;

			betsId[currentBetId] = int.Parse(Game.Duels.Data.GetHasDuelRequest().BetId);
			betsValue[currentBetId] 
			= Game.Configurations.Data.BetsForDuels.Get(betsId[currentBetId].ToString()).Value;
			
			scheduledAt = Game.Duels.Data.GetHasDuelRequest().ScheduleAt;
			scheduledTo = Game.Duels.Data.GetHasDuelRequest().ValidTill;

            // The duel argument is not read by the callback, so null is passed just to fill the
            // info panel.
            SendRequestCallback(null);
		}
		else 
		{
			panelRequest.SetActive(true);
			
			currentBetId = -1;
			
			startHours.text = "--";
			startMinutes.text = "--";
			
			minutesInfo.text = Game.Configurations.Data.PeriodForDuels +" минут, начиная с";
			
			createRequestButton.isEnabled = false;
			
			panelInfo.SetActive(false);
		}
		
		// SendRequestCallback hides panelRequest, so bet labels are written only in the reset
		// branch, and only on buttons that are visible.
		if (panelRequest.activeInHierarchy)
		{
			for(int i=0; i<4; i++)
			{
				if (betsButton[i].gameObject.activeInHierarchy)
				{
					betsButton[i].gameObject.GetComponentInChildren<UILabel>().text = betsValue[i].ToString();
				}
			}
		}
	}
	
	/// <summary>
	/// Refreshes whichever tab is already active before the base Show.
	/// </summary>
	public override void Show ()
	{
		if (DuelRequestListTab.gameObject.activeInHierarchy) 
		{
			OpenDuelRequestListTab();
		} 
		if (DuelListTab.gameObject.activeInHierarchy)
		{
			OpenDuelListTab();
		}

		if (DuelSendRequestTab.gameObject.activeInHierarchy)
		{
			// PanelInfoOrRequest runs after the list arrives, so it sees the current request data.
			UpdateDuelList(PanelInfoOrRequest);
			UpdateScrollView();
		}
		
		base.Show();
	}
	
	private void OnGotNotificationsHandler()
	{
	}

	private void UpdateDuelList(Action callback)
	{
		if(Parameter != null) {
			Parameter.GetDuelList(callback);
		}
	}
	
	private void UpdateAcceptedDuelList()
	{
		if(Parameter != null) {
			Parameter.GetAcceptedDuelList();
		}
	}
	
	//нажатие кнопки создание новой заявки
	public void CreateRequest()
	{
		//ставка не выбрана
		if(currentBetId == -1)
			return;
		
		//неприптимое время
		if( startHours.text == string.Empty  ||
			startMinutes.text == string.Empty ||
		   	startHours.text == "--" ||
		   	startMinutes.text == "--" )
		   { return; }
		
		//первое время
		int h = int.Parse(startHours.text);
		// The guards above allow only real numbers through; other label text would make int.Parse
		// throw. Adding the duel period can roll over minutes and then hours. Example: 23:50 with
		// a period of 15 gives m = 65, so m becomes 5 and h becomes 24, then 0, giving "00:05".
		int m = int.Parse(startMinutes.text);
		
		//начало
		scheduledAt = string.Format("{0:D2}:{1:D2}", h, m);
		
		//прибавить смещение
		//второе время
		m += Game.Configurations.Data.PeriodForDuels;
		if(m > 59)
		{
			m -= 60; 
			h++;
		}
		if(h > 23)
		{
			h-= 24;
		}
		
		//конец
		scheduledTo = string.Format("{0:D2}:{1:D2}", h, m);
		
		// Nothing is sent until the player confirms; Yes starts SendRequest and No just closes the
		// dialog.
		DialogManager.ShowDialog(new WindowDialogArg(
			"Вы собираетесь подать заявку на бой на сумму \"" + betsValue[currentBetId]
			+ "\". Чтобы начать бой, вы должны быть в Меню в указанное время: с \""
			+ scheduledAt + "\" до \""
			+ scheduledTo
			+ "\"\nНеявка на бой приведет к техническому поражению!\n Создать эту заявку?",
			
			"Да", "Нет", Dialog.other, null) 
			{ 
				ActionYes = 
				delegate()
				{
					// Started as a coroutine so the wait in SendRequest can run across frames.
					StartCoroutine(SendRequest());					
				}, 			
				
				ActionNo = 	
				delegate()
				{				
					return;
				} }
		);
	}
	
	//отправка заяки
	private IEnumerator SendRequest()
	{
		//ожидание написания даты обычно
		yield return new WaitForSeconds(0.25f); 
		
		//общение с сервером
		if(Game.CheckMoney(betsValue[currentBetId], CurrencyType.gold, false, false, true))
		{
			// This local shadows the field and uses the raw label text without zero padding; the
			// padded field is what the info panel shows.
			string scheduledAt = startHours.text + ":" + startMinutes.text;
			
			Debug.Log("betId: " + betsId[currentBetId]);
			Debug.Log("scheduledAt: " + scheduledAt);
			
			if(Parameter != null && currentBetId != -1) {
				Parameter.SendDuelRequest(betsId[currentBetId],
				                          scheduledAt, 
				                          SendRequestCallback);
			}
		}
	}
	
	/// <summary>
	/// Reads currentBetId, so it must still point at the bet that was sent or at slot 4. It swaps
	/// the form for the info panel and then refreshes account data.
	/// </summary>
	private void SendRequestCallback(Duel duel)
	{
		panelInfo.SetActive(true);
		
		panelInfoBet.text = betsValue[currentBetId].ToString();
		panelInfoScheduled.text = scheduledAt + " - " + scheduledTo;
		panelInfoUserName.text = Game.Account.Data.Nickname;
		
		panelRequest.SetActive(false);

		Game.Account.GetAccountData();
	}

	//кнопка закрытия
	public override void Hide ()
	{
		// Closes the parameter before hiding, so callers of Hide end the window's session.
		if(Parameter != null) 
		{
			Parameter.Close();
		}
		base.Hide();
	}
	
	/// <summary>
	/// Unsubscribes both handlers so Game.Duels no longer calls into a destroyed window.
	/// </summary>
	private void OnDestroy() {
		//удаляю событие приема дуелей
		Game.Duels.OnGotDuelList -= CreateWidgets;
		Game.Duels.OnGotAcceptedDuelList -= CreateWidgets;
	}
	
	//проверка активных ставок на дуель
	public void CheckActiveSendRequestButton()
	{
		// Starts from no bet, so clearing every toggle disables the create button.
		currentBetId = -1;
		
		// Takes the first toggled button among the four bet buttons; its index becomes
		// currentBetId.
		for(int i=0; i<4; i++)
		{
			if (betsButton[i].gameObject.GetComponent<UIToggle>().value)
			{
				//id - определить сделанную ставку и на какую сумму сделана ставка
				currentBetId = i;
				
				break;
			}
		}
		
		bool isTimeCorrect;
		
		if( currentBetId != -1 &&
		    startHours.text != "--" && 
		    startHours.text != string.Empty &&
		    startMinutes.text != "--" && 
		    startMinutes.text != string.Empty )
		{
			isTimeCorrect = true;
		}
		else
		{
			isTimeCorrect = false;
		}
		
		// The button is enabled only when a bet is chosen and both time labels hold a value that
		// is neither "--" nor empty.
		createRequestButton.isEnabled = isTimeCorrect;
	}
	
	private void Update() {
    }
}
