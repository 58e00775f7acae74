/*
 * The arena lobby window. Its list tab polls the server for open arenas every 5 seconds while it
 * is open. Its create tab picks a bet, an HP value and a weapon group through sliders and buttons.
 * When a battle needs a weapon, the static OpenChooseWeapon fills a panel with WeaponNodeWidgets,
 * which write lastSelectWeapon back for Ready to send. The static inst is set in Awake, and the
 * Game.Arena list and create events are hooked in Start. The currency held by Parameter drives the
 * bet icon, the bet list and the funds checks.
 */
using System.Linq;
using UnityEngine;
using com.VelteRel;
using com.VelteRel.Account.Web.SinglePlay;
using com.VelteRel.Arena;
using Assets.VelteRel.ZombiBattle.Scripts;

public class WindowArena : NGUIWindow {
	
	/// <summary>
	/// Set in Awake; the static OpenChooseWeapon reaches the window only through it, so it points
	/// at the most recently awakened instance.
	/// </summary>
	public static WindowArena inst;
	
	public GameObject 		newWindow, listWindow;
	
	public UISprite 		betIcon;
	public UILabel 			coinValue,hpValue;
	public UISlider 		betSlider, hpSlider;
	public UIGrid 			betGrid;
	public UISprite[] 		weaponBtn, topBtn;
	public UIGrid 			listGrid;
	public ArenaSlotWidget 	pref;
	public UILabel 			betLabelPref;
	public WeaponNodeWidget wpnPref;
		
	public GameObject 		waitGo;
	public UIGrid 			waitItems;
	public GameObject 		itemsGo;
	public UILabel 			toggleValue, timerText;
	public UIToggle 		toggle;

    public IWindowArenaArg Parameter
    {
		get
        {
			return (IWindowArenaArg)((HasParameter)this).Parameter;
		}
        set
        {
			((HasParameter)this).Parameter = value;
		}
	}
	
	/// <summary>
	/// sysBetId indexes the bet list of the current currency, sysHpVal indexes GameConfig.HPBets,
	/// and sysWepId is the weapon group chosen on the create tab.
	/// </summary>
	public int 				sysBetId, sysHpVal, sysWepId;
	/// <summary>
	/// While this is true, UpdateListWindow keeps scheduling itself; clearing it ends the polling
	/// after the next request.
	/// </summary>
	public bool				isOpenListWindow;	
	/// <summary>
	/// CloseArena exits this arena when the value is positive, then resets it to -1.
	/// </summary>
	public int 				lastSelectArena;
	public int 				lastSelectWeaponType;
	public int lastSelectWeapon;
	
	protected override void OnEnable() {
		base.OnEnable();
		// Invoke looks the method up by its name string, so renaming UpdateIcon would silently
		// stop the bet labels from being built.
		Invoke("UpdateIcon", 0.01f);
		// Each time the window opens, the create tab starts on weapon group 0, the same group
		// SelectStone picks.
		SelectWeapon(0);
		OpenListWindow();
	}
	
	void Awake () {
		inst = this;
	}
	
	void Start () {
		Game.Arena.OnUpdateList += UpdateList;
		Game.Arena.OnCreate += OnCreateArena;
	}
	
	void UpdateIcon(){
		betIcon.spriteName = Parameter.GetCurType() == CurrencyType.gold ? "gold_icon@sprite" : "Platina_icon@sprite";
		// Bets are fetched by the currency's enum name, for example "gold" or "silver".
		com.VelteRel.Arena.Bet[] bets = GameConfig.Bets(Parameter.GetCurType().ToString());
		betGrid.DestroyChilds();
		for (int i=0; i<bets.Length; i++){
			UILabel betLabel = Instantiate(betLabelPref) as UILabel;
			betLabel.transform.parent = betGrid.transform;
			// Labels are spaced 600 units apart starting at -900, so indexes 0 to 3 land at -900,
			// -300, 300 and 900.
			betLabel.transform.localPosition = new Vector3(-900 + (i * 600), 0, 0);
			betLabel.text = bets[i].value + "";
			betLabel.transform.localScale = Vector3.one;
		}
		
		// sysBetId is not changed here; it only follows the slider when UpdateSliderValues runs.
		betSlider.value = 0;
	} 
	
	public void OpenCreateWindow(){
		newWindow.SetActive(true);
		listWindow.SetActive(false);
		// topBtn[0] is the create tab and topBtn[1] is the list tab; the pressed sprite marks the
		// active one.
		topBtn[0].spriteName = "upfrbutton_p";
		topBtn[1].spriteName = "upfrbutton";
		isOpenListWindow = false;
	}
	
	public void OpenListWindow(){
		newWindow.SetActive(false);
		listWindow.SetActive(true);
		topBtn[1].spriteName = "upfrbutton_p";
		topBtn[0].spriteName = "upfrbutton";
		isOpenListWindow = true;

        UpdateListWindow();
    }
    
    /// <summary>
    /// Requests the gold or silver list according to the toggle, then reschedules itself after 5
    /// seconds while the list tab is open. Results arrive through the OnUpdateList event into
    /// UpdateList.
    /// </summary>
    void UpdateListWindow() {
    	Game.Instance.GetArenaLists(toggle.value ? "gold" : "silver");	
    	
    	if(isOpenListWindow)
    	{
    		Invoke("UpdateListWindow", 5);
    	}    	
    }
	
	public void Home(){
	    // -1 marks that the player owns no arena, the same value CloseArena writes.
	    Game.Arena.GetArenaData().myArenaId = -1;
		isOpenListWindow = false;
		if(Parameter != null) {
            Parameter.Close();
		}
		Hide();
	}
	
	public void ToggleUpdate() {
		toggleValue.text = toggle.value ? LocalizationManager.Text("Coin.gold") : LocalizationManager.Text("Coin.silver");	
		// A checked toggle means gold and an unchecked one means silver; UpdateIcon then rebuilds
		// the bet labels for the new currency.
		Parameter.SetType(toggle.value ? CurrencyType.gold : CurrencyType.silver);
		UpdateIcon();
	}
	
	public void SelectStone() {
		SelectWeapon(0);
	}
	
	public void SelectTrash() {
		// When no usable weapon of this type exists, checkItem shows a dialog and the current
		// selection stays as it is.
		if(checkItem((int)WeaponType.Trash)){
            SelectWeapon((int)WeaponType.Trash);
		}
	}
	
	public void SelectGranads() {
		if(checkItem((int)WeaponType.Grenade)){
		    SelectWeapon((int)WeaponType.Grenade);
		}
	}
	
	void SelectWeapon(int id){
		sysWepId = id;
		// The button index is compared with the weapon-type number, so the order of weaponBtn must
		// follow the WeaponType values.
		for (int i=0; i<weaponBtn.Length; i++){
			if (i == id){
				weaponBtn[i].spriteName = "big_button_pressed";
			}
			else{
				weaponBtn[i].spriteName = "big_button_normal";
			}
			
			weaponBtn[i].alpha = 1.0f;
		}
	}
	
	public static void OpenChooseWeapon(int weaponGroup, int timer){
		// The countdown shown is 20 minus timer, so timer 5 displays "15". It is refreshed on
		// every call, while the return below keeps an open panel from being rebuilt.
		inst.timerText.text = (20 - timer) + "";
		if (inst.itemsGo.activeSelf) return;
		inst.lastSelectWeaponType = weaponGroup;
		inst.waitItems.DestroyChilds();
		inst.itemsGo.SetActive(true);
		// One widget is made per weapon of the group; each widget's Init subscribes it to the
		// selection event.
		Weapon[] weapons = GameConfig.GetWeaponsByType(weaponGroup);
		for (int i=0; i<weapons.Length; i++){
			WeaponNodeWidget weaponNode = Instantiate(inst.wpnPref) as WeaponNodeWidget;
			weaponNode.Init(weapons[i].ID, inst); 
			weaponNode.transform.parent = inst.waitItems.transform;
			weaponNode.transform.localScale = Vector3.one;
		}
		
		inst.waitItems.repositionNow = true;
		// The wait panel is hidden while the weapon panel is shown.
		inst.waitGo.SetActive(false);
	}
	
	public void Ready(){
		// The weapon currently selected in GameConfig must belong to the group requested in
		// OpenChooseWeapon; if it does not, a message is shown and the panel stays open.
		if(GameConfig.GetWeapon(GameConfig.GetPlayerSelectWeapon()).TYPE == lastSelectWeaponType)
		{
			inst.itemsGo.SetActive(false);
			Game.Arena.ReadyToBattle(lastSelectArena, lastSelectWeapon, true);
			OpenWait();
		}
		else
		{
            Game.ShowSimpleMessageWindow(LocalizationManager.Text("WindowsArena.Ready.NeedItem"));
		}
	}
	
	public void CreateArena(){
		// When PingTime is below 1, a warning dialog comes first, and creation goes ahead only
		// through its OK action.
		if (WebPing._instance.PingTime < 1) {
			var messageArg = new WindowMessageArg(LocalizationManager.Text("WindowMessage.Label Message.Message.LogosBadPing"))
			{
                ActionOk = () => { _CreateArena(); },
				LabelOk = LocalizationManager.Text("WindowMessage.ButtonOkBadPing")
			};
            com.VelteRel.Dialogs.DialogManager.ShowDialog(messageArg);
			return;
		}
        _CreateArena();

	}

	void _CreateArena(){       
        // The bet is looked up by the sysBetId index in the current currency's list. Its value is
        // checked against the account balance, its id is sent, and HP is taken from
        // HPBets[sysHpVal].
        if (checkGold(Parameter.GetCurType().ToString(), GameConfig.GetBetByIndex(Parameter.GetCurType().ToString(), sysBetId).value)){
			Game.Instance.ArenaCreate(GameConfig.GetBetByIndex(Parameter.GetCurType().ToString(), sysBetId).id, sysWepId, GameConfig.HPBets[sysHpVal]);
	    }
    }

    /// <summary>
    /// Compares the amount with Real for "gold" and with Coins for "silver"; any other currency
    /// string passes. For example, a gold bet of 50 against a Real of 30 shows the shop dialog and
    /// returns false.
    /// </summary>
    public bool checkGold(string _currency, int _value)
    {
        if (_currency == "gold")
        {
            if (_value > Game.Account.Data.Real)
            {
                string msg = LocalizationManager.Text("WindowDialog.MessageLabel.Message.NotEnoughGold");
                MainScreen mainScreen = FindObjectOfType<MainScreen>();
                Game.ShowDialog(mainScreen.OpenShop, NotBuyItem, mainScreen, msg);
                return false;
            }
        }

        if (_currency == "silver")
        {
            if (_value > Game.Account.Data.Coins)
            {
                string msg = LocalizationManager.Text("WindowDialog.MessageLabel.Message.NotEnoughSilver");
                MainScreen mainScreen = FindObjectOfType<MainScreen>();
                Game.ShowDialog(mainScreen.OpenShop, NotBuyItem, mainScreen, msg);
                return false;
            }
        }

        return true;
    }
    
	public bool checkItem(int slotID) {
		// Each owned weaponId is parsed to an int to look up its type in GameConfig, and it is
		// checked with the same battleCount rule that WeaponNodeWidget uses.
		var validUserWeapon = Game.Account.Data.Weapons.Where(wpn=>GameConfig.GetWeapon(int.Parse(wpn.weaponId)).TYPE==slotID && (wpn.battleCount>0 || wpn.battleCount == -1 )).FirstOrDefault();
		if (validUserWeapon == null){
			string msg = LocalizationManager.Text("WindowsArena.NotItem");
			MainScreen mainScreen = FindObjectOfType<MainScreen>();
			Game.ShowDialog(BuyNewItem, NotBuyItem, mainScreen, msg);
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Leaves the arena through Home before opening customization, so the list polling stops and
	/// the own-arena id is cleared.
	/// </summary>
	public void BuyNewItem() {
		Home();
		MainScreen mainScreen = FindObjectOfType<MainScreen>();
		mainScreen.OpenCustomization();
	}
	
	/// <summary>
	/// Decline callback for the dialogs; it does nothing, so the player simply stays in the window.
	/// </summary>
	public void NotBuyItem() {
		
	}
	
	public void OpenWait(){
		waitGo.SetActive(true);
	}
	
	public void CloseArena(){
		waitGo.SetActive(false);
		// An inactive list tab means the player is in the create flow, so the player's own arena
		// is closed. Otherwise a joined arena with a positive id is exited.
		if (!listWindow.activeSelf){
			Game.Arena.Close(Game.Arena.GetArenaData().myArenaId);
			Game.Arena.GetArenaData().myArenaId = -1;
		}
		else if (lastSelectArena > 0){
			Game.Arena.Exit(lastSelectArena);
			lastSelectArena = -1;
		}
		isOpenListWindow = true;
	}
	
	/// <summary>
	/// The isOk flag is ignored. The whole list is rebuilt from the arena data, and i % 2 == 0
	/// gives every other row the alternate style.
	/// </summary>
	public void UpdateList(bool isOk){
		UnityEngine.Debug.Log("UpdateList " + Game.Arena.GetArenaData().lists.Length);
		listGrid.DestroyChilds();
		for (int i = 0; i < Game.Arena.GetArenaData().lists.Length; i++) {
			ArenaSlotWidget arenaNode = Instantiate(pref) as ArenaSlotWidget;
			arenaNode.transform.parent = listGrid.transform;
			arenaNode.transform.localScale = Vector3.one;
			arenaNode.Init(Game.Arena.GetArenaData().lists[i].ownerName, Game.Arena.GetArenaData().lists[i].id, Game.Arena.GetArenaData().lists[i].betId, Game.Arena.GetArenaData().lists[i].weaponId, Game.Arena.GetArenaData().lists[i].hp, Game.Arena.GetArenaData().lists[i].available, i % 2 == 0, this);
		}
		listGrid.Reposition();
		listGrid.repositionNow = true;
		// The scroll view is reset after the rows are rebuilt.
		listGrid.GetComponent<UIScrollView>().ResetPosition();
	}
	
	public void OnCreateArena(bool isOk){
		// The wait panel is shown only when creation succeeded.
		waitGo.SetActive(isOk);
	}
	
	public void UpdateSliderValues(){
		if (betSlider != null){
			// Turns the 0..1 slider value into a step index, for example value 0.5 with 3 steps
			// gives (int)(0.5 × 2) = 1 and value 1 with 4 steps gives 3.
			sysBetId = (int)(betSlider.value * (betSlider.numberOfSteps - 1));
		}
		if (hpSlider != null){
			sysHpVal = (int)(hpSlider.value *  (hpSlider.numberOfSteps - 1));
		}
		hpValue.text = GameConfig.HPBets[sysHpVal] + "";
        coinValue.text = GameConfig.GetBetByIndex(Parameter.GetCurType().ToString(), sysBetId).value + "";
	}
		
	/// <summary>
	/// Removes the two Game.Arena handlers added in Start so the singleton arena does not call into
	/// a destroyed window.
	/// </summary>
	public void OnDestroy(){
		Game.Arena.OnUpdateList -= UpdateList;
		Game.Arena.OnCreate -= OnCreateArena;
	}
	
	public void OnDesable(){
		Game.Arena.OnUpdateList -= UpdateList;
		Game.Arena.OnCreate -= OnCreateArena;
	}
}
