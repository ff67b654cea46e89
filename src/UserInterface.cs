/*
 * Draws the whole in-game interface with Unity's immediate-mode GUI: a timer box, the bottom menu
 * bar, one side panel at a time, a chat box, a mini log and a queue of modal alerts. Awake
 * computes every Rect once, from texture sizes scaled through eW and eH, and many Rects are built
 * from earlier ones, so their order matters. Update scrolls the build strip by touch and ages the
 * mini log queue. OnGUI runs each frame and hands off to one draw method per area. menuBarStatus
 * picks what the bar shows, boxStatusType picks the one open panel, and other components feed
 * alerts, chat lines and mini log messages through the public add methods.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using System.Xml.Serialization; 
using System.Text; 

public delegate bool ConstructionEvent();


/// <summary>
/// Awake fetches six managers with GetComponent, so this component must sit on the same GameObject
/// as GameManager, ConstructManager, InfoManager, BuildManager, AudioManager and ResearchManager.
/// </summary>
public class UserInterface : MonoBehaviour
{

    /// <summary>
    /// Pairs a skin with font sizes given in reference units. In Awake, sizes[0] sets the skin's
    /// label font size and sizes[1..n] set customStyles[0..n-1] in order. This happens only when
    /// TextureUtils.needFixTexture is set.
    /// </summary>
    [Serializable]
    public class GUISkinResize
    {
        public GUISkin skin;
        public int[] sizes;
    }
    /// <summary>
    /// Skins to rescale in Awake. An entry whose sizes array is empty is skipped, but its skin must
    /// still be assigned and sizes must not be null, because Length is read.
    /// </summary>
    public GUISkinResize[] resizable;

    private GameManager _gameManager;
    private ConstructManager _contructManager;
    private InfoManager _infoManager;
    private BuildManager _buildManager;
    private AudioManager _audioManager;
    private ResearchManager _researchManager;
    /// <summary>
    /// Currency prefix read from the locale in Start. It is put in front of money amounts in the
    /// timer box, the build strip, the placement panel and the action buttons.
    /// </summary>
    private string globalMoneySymbol;

    /*TEXTURES*/
	public GUISkin globalSkin;
	
	//timer box
	public GUISkin timerBoxSkin;
	/// <summary>
	/// Each Image2D here is passed to TextureUtils.fixImage2D in Awake before its width and height
	/// are read to size a Rect. OnGUI then draws its texture member.
	/// </summary>
	public Image2D timerBoxBackgroundTexture;
	/// <summary>
	/// Drawn in the timer box while TimerManager.hour is between 6 and 18 inclusive.
	/// </summary>
	public Image2D timerBoxSunTexture;
	/// <summary>
	/// Drawn in the timer box for any hour outside 6..18.
	/// </summary>
	public Image2D timerBuxMoonTexture;
	
	//menu bar
	public GUISkin menuBarSkin;
	/// <summary>
	/// Its height sets the height of the bottom bar, so every other bar Rect depends on this image.
	/// </summary>
	public Image2D menuBarBackgroundTexture;
	public Image2D menuBarBuildTexture;
	public Image2D menuBarInfoTexture;
	public Image2D menuBarSettingTexture;
	/// <summary>
	/// Vertical separator. Only its height is used; its Rect is always 1 unit wide.
	/// </summary>
	public Image2D menuBarLineTexture;
	
	//menu bar build mode
	public GUISkin menuBuildModeSkin;
	/// <summary>
	/// Background of a category tab that is not selected.
	/// </summary>
	public Image2D menuBuildModeButtonTexture;
	/// <summary>
	/// Background of the selected category tab in build mode.
	/// </summary>
	public Image2D menuBuildModeButtonActiveTexture;
	public Image2D menuBuildModeLeftTexture;
	public Image2D menuBuildModeRightTexture;
	/// <summary>
	/// Slot background for a build the player can afford. Its size sets every slot, the placement
	/// icon and the scroll height.
	/// </summary>
	public Image2D menuBuildModeBackBuild;
    /// <summary>
    /// Slot background drawn when checkCanConstruct fails for that build's cost.
    /// </summary>
    public Image2D menuBuildModeBackBuildRed;
	/// <summary>
	/// Name strip laid flush against the bottom of each build slot.
	/// </summary>
	public Image2D menuBuildModeFrontBuild;
	/// <summary>
	/// Its size fixes the time-of-day icon in the top-right corner of a slot. The moon icon is
	/// drawn in the same Rect.
	/// </summary>
	public Image2D icoMenuBMSun;
	public Image2D icoMenuBMMoon;
	/// <summary>
	/// Its size fixes the category icon Rect below the time icon. All category icons are drawn in
	/// that Rect.
	/// </summary>
	public Image2D icoMenuBMFood;
	public Image2D icoMenuBMEntertainment;
	public Image2D icoMenuBMEletronics;
	public Image2D icoMenuBMCloth;
    public Image2D icomenuBMDrink;
    public Image2D icomenuBMPerfume;

	//menu bar build selected
	public GUISkin menuBuildSelectedSkin;
	/// <summary>
	/// Info button texture. Its size also sets the size of the collect button, which sits directly
	/// above the info button.
	/// </summary>
	public Image2D menuBuildSelectedinfo;
    public Image2D menuBuildSelectedCollect;
	/// <summary>
	/// Hire button texture. Its size is used for all four action buttons of a selected store or
	/// service.
	/// </summary>
	public Image2D menuBuildSelectedHireButton;
    public Image2D menuBuildSelectedRestockButton;
    public Image2D menuBuildSelectedUpgradeButton;
    public Image2D menuBuildSelectedClearButton;
	/// <summary>
	/// Warning icon at the top of the action area, shown when the selected build's haveTrouble is
	/// above 0.
	/// </summary>
	public Image2D menuBuildSelectedAlert;
	
	//images icons of informations builds
	public Image2D ballonIconTrouble;
	/// <summary>
	/// Balloon for haveTrouble 3 while the build is not hiring.
	/// </summary>
	public Image2D ballonIconTroubleHire;
	/// <summary>
	/// Balloon for haveTrouble 2.
	/// </summary>
	public Image2D ballonIconTroubleReform;
	/// <summary>
	/// Balloon over builds under construction. Its size sets the shared rectIconDefault used by
	/// every balloon.
	/// </summary>
	public Image2D ballonIconBuilding;
    public Image2D ballonIconInvestigation;
    public Image2D ballonIconMoney;
	
	/// <summary>
	/// Confirm and cancel buttons shown while a build is being placed. They are drawn only for
	/// mobile input.
	/// </summary>
	public Image2D buildButtonTouch;
	public Image2D buildButtonCancel;
	
    public GUISkin menuChatSkin;
    public Image2D menuChatbackground;

	//alert
	public GUISkin alertSkin;
	/// <summary>
	/// Full-screen dimming texture drawn behind whichever alert is at the head of the queue.
	/// </summary>
	public Image2D alertBackgroundGeral;
	/// <summary>
	/// Backdrop for message and confirm alerts. Its size also sets the centred dialog group for
	/// every alert type.
	/// </summary>
	public Image2D alertBackgroundTexture;
    /// <summary>
    /// Themed backdrops for the sustentabilidade, holiday and enemy alert types. They are drawn at
    /// the size of the standard backdrop.
    /// </summary>
    public Image2D alertBackgroundSustentabilidade;
    public Image2D alertBackgroundHoliday;
	public Image2D alertBackgroundEnemy;
	public Image2D alertOkTexture;
	public Image2D alertYesTexture;
	public Image2D alertNoTexture;
	
	//boxes
	public GUISkin boxesSkin;
	/// <summary>
	/// Close cross drawn in the title strip of every side panel.
	/// </summary>
	public Image2D boxesClose;
	public Image2D boxesInfoTitle;
	public Image2D boxesInfoBackground;
	/// <summary>
	/// Body background used only by the infoall panel.
	/// </summary>
	public Image2D boxesInfoBackgroundAll;
	/// <summary>
	/// Its size sets the fire and destroy buttons in the info panel and the destroy button for
	/// environment builds.
	/// </summary>
	public Image2D boxesInfoActionButton;
	/// <summary>
	/// Its size sets the title strip that sits above every side panel.
	/// </summary>
	public Image2D boxesUpgradeTitle;
	/// <summary>
	/// Its size sets the body Rect shared by every side panel. The panel is right-aligned 20 units
	/// from the screen edge.
	/// </summary>
	public Image2D boxesUpgradeBackground;
	public Image2D boxesUpgradeButton;
    public Image2D boxesButtonRed;
    public Image2D boxesButtonOrange;
	
	/// <summary>
	/// Body background of the research panel, drawn behind the list of research cards.
	/// </summary>
	public Image2D boxesResearchBackground;
	public Image2D boxesBankTitle;

	//minilog
	public GUISkin logSkin;
	/// <summary>
	/// Mini log tint for messages with important equal to 1.
	/// </summary>
	public Image2D minilogBackgroundTrief;
	/// <summary>
	/// Mini log tint for messages with important equal to 0.
	/// </summary>
	public Image2D minilogBakcgroundFire;
	
	//research
	public GUISkin researchSkin;
	/// <summary>
	/// Card background for each research entry. Its size sets the card Rect, which the bank panel
	/// reuses for its loan options.
	/// </summary>
	public Image2D backgroundResearch;
	/// <summary>
	/// Its size sets the icon slot on a research card. The icon actually drawn comes from the
	/// research entry.
	/// </summary>
	public Image2D iconDefault;
	/// <summary>
	/// Its size sets every button in the info area, and also the help, buy, save and exit buttons
	/// in settings.
	/// </summary>
	public Image2D researchButtonTexture;
    public Image2D bankButtonTexture;
    public Image2D advertiseButtonTexture;
    public Image2D contractsButtonTexture;
    public Image2D missionButtonTexture;
	
	//missions
	public GUISkin missionsSkin;
	/// <summary>
	/// Mission window background. The window is centred on screen at this texture's size.
	/// </summary>
	public Image2D missionsBackground;
	public Image2D missionsClose;
	public Image2D missionsLeft;
	public Image2D missionsRight;

    /// <summary>
    /// Interest icons drawn above the selected person. The cloth icon's size is used for all of
    /// them.
    /// </summary>
    public Image2D icoInterestCloth;
    public Image2D icoInterestFood;
    public Image2D icoInterestEntre;
    public Image2D icoInterestEle;
    public Image2D icoInterestDrink;
    public Image2D icoInterestPerfume;

    public GUISkin tutorialSkin;
    /// <summary>
    /// Tutorial window background. The window is centred at this texture's size.
    /// </summary>
    public Image2D tutorialBackground;
    /// <summary>
    /// Its size sets the tutorial button column and each button in it.
    /// </summary>
    public Image2D tutorialButtonActive;
    public Image2D tutorialButtonInactive;

    public Image2D settingsHelp;
    public Image2D settingsExit;
    public Image2D settingsBuy;
    public Image2D settingsSave;




	/*TEXTURES*/
	
	/*VARIAVEIS DE CONTROLE*/
	private List<Alert> alerts = new List<Alert>();
	/// <summary>
	/// Last chat lines shown in the chat box. addChatWarning keeps at most three by dropping the
	/// oldest.
	/// </summary>
	private List<ChatMessage> chats = new List<ChatMessage>();
	/// <summary>
	/// Queue of mini log messages. The head is shown for eight seconds and then replaced by the
	/// next one in Update.
	/// </summary>
	private List<ChatMessage> miniLogs = new List<ChatMessage>();
	/// <summary>
	/// Set while a touch drag is scrolling the build strip. The build slots ignore clicks while it
	/// is set.
	/// </summary>
	private bool disabledPurchaseButton;
    /// <summary>
    /// Whether the current touch began over the build strip. Only such touches may scroll it.
    /// </summary>
    private bool scrollstartedin;
	/*VARIAVEIS DE CONTROLE*/

    //alert
    private Rect rectAlertbackgroundGeral;
    private Rect rectAlertGroup;
    private Rect rectAlertBackground;
    private Rect rectAlertTitle;
    private Rect rectAlertOkButton;
    private Rect rectAlertYesButton;
    private Rect rectAlertNoButton;
    private Rect rectAlertContent;
    private Rect rectAlertContentSecond;

    //tutorial
    private Rect rectTutorialGroup;
    private Rect rectTutorialGroupTexture;
    private Rect rectTutorialClose;
    private Rect rectTutorialTitle;
    private Rect rectTutorialButtonGroup;
    private Rect rectTutorialButton;
    private Rect rectTutorialContentTitle;
    private Rect rectTutorialContent;
    /// <summary>
    /// Index into the locale's tutoriais array for the page shown. It is reset to 0 whenever help
    /// is opened.
    /// </summary>
    private int keyToTutorial;

    //boxes
    private BoxStatus boxStatusType;
    private Rect rectBoxesGroupTitle;
    private Rect rectBoxesGroupTextures;
    private Rect rectBoxesTitleLabel;
    private Rect rectBoxesGroup;
    private Rect rectBoxesClose;
    private Rect rectBoxesGroupContent;
    private Rect rectBoxesInfoContent;
    private Rect rectBoxesInfoActionButtonFire;
    private Rect rectBoxesInfoActionButtonDestroy;
    private Rect rectBoxesResearchGroup;
    private Rect rectBoxesResearchItem;
    private Rect rectBoxesResearchItemTexture;
    private Rect rectBoxesResearchIcon;
    private Rect rectBoxesResearchTitle;
    private Rect rectBoxesReserachCost;
    private Rect rectBoxesUpgradeGroup;
    private Rect rectBoxesUpgradeAbout;
    private Rect rectBoxesUpgradeButton;
    private Rect rectBoxesMissionsGroup;
    private Rect rectBoxesMissionsGroupTexture;
    private Rect rectBoxesMissionsTitle;
    private Rect rectBoxesMissionsClose;
    private Rect rectBoxesMissionsContent;
    private Rect rectBoxesMissionsLeft;
    private Rect rectBoxesMissionsRight;
    private Rect rectBoxesMissionsPagination;
    /// <summary>
    /// Page index into ResearchManager.listShowMissons. It is reset to 0 when the missions window
    /// opens and clamped if the list shrinks.
    /// </summary>
    private int keyToMissions;

    //icons
    private Rect rectIconDefault;
    private Rect rectIconBuildTouch;
    /// <summary>
    /// Repositioned each frame above the selected person.
    /// </summary>
    private Rect rectIconPersonTouch;

    //chat
    private Rect rectChatGroup;
    private Rect rectChatTexture;
    private Rect rectChatGroupMinilog;
    private Rect rectChatLabel;
    /// <summary>
    /// Time.time when the current mini log head started. 0 means no message is showing and the next
    /// added message starts the timer.
    /// </summary>
    private float minilogStarted;

    //timer box
    private Rect rectTimerBoxGroup;
    private Rect rectTimerBoxBackground;
    private Rect rectTimerBoxMoneyLabel;
    private Rect rectTimerBoxDayLabel;
    private Rect rectTimerBoxYearLabel;
    private Rect rectTimerBoxMonthLabel;
    private Rect rectTimerBoxWeekLabel;
    private Rect rectTimerBoxHourLabel;
    private Rect rectTimerBoxSymbol;

    //menu bar
    public Rect rectMenuBarGroup;
    private Rect rectMenuBarBackground;
    private Rect rectMenuBarLine;
    private Rect rectMenuBarBuildButton;
    private Rect rectMenuBarBuildLabel;
    private Rect rectMenuBarInfoButton;
    private Rect rectMenuBarInfoLabel;
    private Rect rectMenuBarSettingButton;
    private Rect rectMenuBarSettingLabel;
    /// <summary>
    /// Picks what OnGUIMenuBar draws right of the separator. It also gates which side panels may
    /// stay open.
    /// </summary>
    private MenuBarStatusType menuBarStatus;
    /// <summary>
    /// Area from the separator to the right screen edge. The info area reuses it as its group.
    /// </summary>
    private Rect rectEmptyAllTypes;
    private Rect rectSettingsExit;
    /// <summary>
    /// Set on the first exit confirmation so the exit coroutine starts only once.
    /// </summary>
    private bool exiting;

    //menu bar build mode
    private Rect rectMenuBuildModeStores;
    private Rect rectMenuBuildModeEnv;
    private Rect rectMenuBuildModeServices;
    private Rect rectMenuBuildModeLeft;
    private Rect rectMenuBuildModeRight;
    private Rect rectMenuBuildModeGroup;
    /// <summary>
    /// Viewport-relative content Rect of the build strip. x is the scroll offset (0 or negative
    /// when in range). width is recomputed each frame from the slot count.
    /// </summary>
    private Rect rectMenuBuildModeScroll;
    /// <summary>
    /// Template slot Rect. Its x is rewritten for each slot and then zeroed inside the slot's
    /// group, so it holds no lasting position.
    /// </summary>
    private Rect rectMenuBuildModeSlot;
    private Rect rectMenuBuildModeSlotName;
    private Rect rectMenuBuildModeTimeShow;
    private Rect rectMenuBuildModeCategory;
    /// <summary>
    /// Results of the arrow buttons, stored during drawing and applied only after the scroll groups
    /// are closed.
    /// </summary>
    private bool leftButton;
    private bool rightButton;

    //info area
    private Rect rectGroupInfoArea;
    private Rect rectResearchButton;
    private Rect rectAdvertiseButton;
    private Rect rectConstractButton;
    private Rect rectMissionsButton;
    private Rect rectResearchButtonTexture;
    private Rect rectResearchButtonLabel;

    //build selecting
    private Rect rectMenuSelectingGroup;
    private Rect rectMenuSelectingIcon;
    private Rect rectMenuSelectingTitle;
    private Rect rectMenuSelectingTimer;
    private Rect rectMenuSelectingCategory;
    private Rect rectMenuSelectingDescrition;
    private Rect rectMenuSelectingConfirm;
    private Rect rectMenuSelectingCancel;

    //build show
    private Rect rectBuildShowGroupStatus;
    private Rect rectBuildShowTitle;
    private Rect rectBuildShowTitleStatus;
    private Rect rectBuildShowProgress;
    private Rect rectBuildShowStatus;
    private Rect rectBuildShowData;
    private Rect rectBuildShowSaleTitle;
    private Rect rectBuildShowSaleValue;
    private Rect rectBuildShowCollectValueGroup;
    private Rect rectBuildShowCollectValueTexture;
    private Rect rectBuiltShowCollectValueTitle;
    private Rect rectBuildShowInfoGroup;
    private Rect rectBuildShowGroupActions;
    private Rect rectBuildShowActionTexture;
    private Rect rectBuildShowActionTitle;
    private Rect rectBuildShowActionCost;
    private Rect rectBuildShowActionHire;
    private Rect rectBuildShowActionRestock;
    private Rect rectBuildShowActionUpgrade;
    private Rect rectBuildShowActionRestore;
    private Rect rectBuildShowLine;
    private Rect rectBuildShowAlert;
    private Rect rectBuildShowAlertText;
    private Rect rectBuildShowIconTime;
    private Rect rectBuildShowIconType;
    private Rect rectBUildShowDestroyButton;

    /// <summary>
    /// A line for the chat box or the mini log. In chat, important n above 0 selects
    /// customStyles[n-1] and 0 uses the default label. In the mini log, 0 and 1 pick the tint.
    /// </summary>
    public class ChatMessage
    {
        public string message;
        public int important;

        public ChatMessage(string msg, int import)
        {
            message = msg;
            important = import;
        }
    }

    /// <summary>
    /// A queued modal dialog. type picks the backdrop and buttons in OnGUIAlerts, and confirm-style
    /// types call the clickedConfirm subscribers when the player answers yes.
    /// </summary>
    public class Alert
    {
        /// <summary>
        /// Ordinal values matter because the int constructor casts directly: 0 message, 1 confirm,
        /// 2 sustentabilidade, 3 holiday, 4 enemy. Callers shown here pass 1 for yes/no prompts.
        /// </summary>
        public enum typeStyle { message, confirm, sustentabilidade , holiday , enemy}

        public delegate void confirmClick();
        /// <summary>
        /// Subscribers run when yes is pressed on a confirm or enemy alert. Message-style alerts
        /// never raise it.
        /// </summary>
        public event confirmClick clickedConfirm;
        public typeStyle type;
        public string message;

        public Alert(string _message)
        {
            type = typeStyle.message;
            message = _message;
        }

        /// <summary>
        /// Casts _type to typeStyle without a range check, so the caller picks the layout by
        /// number.
        /// </summary>
        public Alert(string _message , int _type)
        {
            type = (typeStyle)_type;
            message = _message;
        }

        /// <summary>
        /// Does nothing when no handler was subscribed. OnGUIAlerts calls it before it removes the
        /// alert from the queue.
        /// </summary>
        public void exec()
        {
            if (clickedConfirm != null)
                clickedConfirm();
        }
    }

    /*BUILD*/
    private enum MenuBarStatusType { none, build_mode, build_to_construct , build_select, info, settings }
    private bool menuBuildModeStoresSelected = true;

    /// <summary>
    /// Category of the build strip. The public field defaults to stores and keeps the player's last
    /// tab between visits.
    /// </summary>
    public enum buildTypeSelected { stores, environment, services }
    public buildTypeSelected buildTypeStyleSelected;

    /// <summary>
    /// Each panel belongs to a bar mode: info and upgrade need build_select, tutorial needs
    /// settings, and missions, infoall, research and bank need info. OnGUIBoxes closes a panel
    /// whose mode no longer matches.
    /// </summary>
    private enum BoxStatus { none, info, infoall, upgrade, research, bank, missions , tutorial }

    /// <summary>
    /// Builds all layout once. Each texture is fixed before its size is read, and later Rects are
    /// derived from earlier ones, so moving a block can read a Rect that is still zero.
    /// </summary>
    private void Awake()
    {
        _gameManager = GetComponent<GameManager>();
        _contructManager = GetComponent<ConstructManager>();
        _infoManager = GetComponent<InfoManager>();
        _buildManager = GetComponent<BuildManager>();
        _audioManager = GetComponent<AudioManager>();
        _researchManager = GetComponent<ResearchManager>();

        // Must come before any eW or eH call, because both branch on TextureUtils.needFixTexture.
        TextureUtils.verifyResolution();

        /*ICONES DE STATUS DE BUILD */
        TextureUtils.fixImage2D(ballonIconBuilding);
        rectIconDefault = new Rect(0, 0, ballonIconBuilding.width, ballonIconBuilding.height);

        TextureUtils.fixImage2D(buildButtonTouch);
        TextureUtils.fixImage2D(buildButtonCancel);

        /*TIME BOX GROUP*/
        TextureUtils.fixImage2D(timerBoxBackgroundTexture);

        // The timer box sits 20 units from the top-left corner at its texture's size. All its
        // labels are relative to that group.
        rectTimerBoxGroup = new Rect(eW(20), eH(20), timerBoxBackgroundTexture.width, timerBoxBackgroundTexture.height);
        rectTimerBoxBackground = new Rect(0, 0, rectTimerBoxGroup.width, rectTimerBoxGroup.height);

        rectTimerBoxMoneyLabel = new Rect(eW(85), eH(28), eW(124), eH(28));
        // Day label spans from y 123 to the bottom of the box, filling the remaining height.
        rectTimerBoxDayLabel = new Rect(eW(7), eH(123), rectTimerBoxGroup.width - eW(7), rectTimerBoxGroup.height - eH(123));
        rectTimerBoxYearLabel = new Rect(eW(60), eH(137), eW(48), eH(13));
        // Month label starts exactly where the 13-unit year label ends.
        rectTimerBoxMonthLabel = new Rect(eW(60), rectTimerBoxYearLabel.y + rectTimerBoxYearLabel.height, eW(48), eH(22));
        rectTimerBoxHourLabel = new Rect(eW(159), eH(155), eW(36), eH(16));
        // Weekday label takes the hour label's x and size and the year label's y, so it sits above
        // the hour.
        rectTimerBoxWeekLabel = new Rect(rectTimerBoxHourLabel.x, rectTimerBoxYearLabel.y, rectTimerBoxHourLabel.width, rectTimerBoxHourLabel.height);

        TextureUtils.fixImage2D(timerBoxSunTexture);
        TextureUtils.fixImage2D(timerBuxMoonTexture);

        rectTimerBoxSymbol = new Rect(eW(208), eH(110), timerBoxSunTexture.width, timerBoxSunTexture.height);

        /*TIME BOX GROUP ENDED */

        /*MENU BAR GROUP*/
        TextureUtils.fixImage2D(menuBarBackgroundTexture);

        // The bar is pinned to the screen bottom at full width. Its y is Screen.height minus the
        // texture height.
        rectMenuBarGroup = new Rect(0, Screen.height - menuBarBackgroundTexture.height, Screen.width, menuBarBackgroundTexture.height);
        rectMenuBarBackground = new Rect(0, 0, rectMenuBarGroup.width, rectMenuBarGroup.height);

        TextureUtils.fixImage2D(menuBarBuildTexture);

        // Build, info and setting buttons are stacked vertically, each directly below the previous
        // one. Their labels start 78 units to the right of the button's x.
        rectMenuBarBuildButton = new Rect(eW(20), eH(12), menuBarBuildTexture.width, menuBarBuildTexture.height);
        rectMenuBarBuildLabel = new Rect(rectMenuBarBuildButton.x + eW(78), rectMenuBarBuildButton.y, rectMenuBarBuildButton.width - eW(78), rectMenuBarBuildButton.height);

        TextureUtils.fixImage2D(menuBarInfoTexture);

        rectMenuBarInfoButton = new Rect(rectMenuBarBuildButton.x, rectMenuBarBuildButton.y + rectMenuBarBuildButton.height, menuBarInfoTexture.width, menuBarInfoTexture.height);
        rectMenuBarInfoLabel = new Rect(rectMenuBarBuildLabel.x, rectMenuBarInfoButton.y, rectMenuBarBuildLabel.width, rectMenuBarInfoButton.height);

        TextureUtils.fixImage2D(menuBarSettingTexture);
        rectMenuBarSettingButton = new Rect(rectMenuBarInfoButton.x, rectMenuBarInfoButton.y + rectMenuBarInfoButton.height, menuBarSettingTexture.width, menuBarSettingTexture.height);
        rectMenuBarSettingLabel = new Rect(rectMenuBarInfoLabel.x, rectMenuBarSettingButton.y, rectMenuBarInfoLabel.width, rectMenuBarSettingButton.height);

        TextureUtils.fixImage2D(menuBarLineTexture);
        // Separator 10 units right of the button column. Every mode's content is placed relative
        // to its x.
        rectMenuBarLine = new Rect(rectMenuBarBuildButton.x + rectMenuBarBuildButton.width + eW(10), rectMenuBarBuildButton.y, 1, menuBarLineTexture.height);
        // Everything from the separator's right edge to the screen's right edge. For example, a
        // separator at x 200 on a 1280-wide screen gives x 201 and width 1079.
        rectEmptyAllTypes = new Rect(rectMenuBarLine.x + rectMenuBarLine.width, rectMenuBarLine.y, Screen.width - (rectMenuBarLine.x + rectMenuBarLine.width), rectMenuBarLine.height);

        /*MENU BAR BUILD MODE*/
        TextureUtils.fixImage2D(menuBuildModeButtonTexture);
        TextureUtils.fixImage2D(menuBuildModeButtonActiveTexture);
        // Three category tabs laid left to right with 10-unit gaps, starting 10 units right of the
        // separator.
        rectMenuBuildModeStores = new Rect(rectMenuBarLine.x + eW(10), eH(12), menuBuildModeButtonTexture.width, menuBuildModeButtonTexture.height);

        rectMenuBuildModeEnv = new Rect(rectMenuBuildModeStores.x + rectMenuBuildModeStores.width + eW(10), rectMenuBuildModeStores.y, rectMenuBuildModeStores.width, rectMenuBuildModeStores.height);

        rectMenuBuildModeServices = new Rect(rectMenuBuildModeEnv.x + rectMenuBuildModeEnv.width + eW(10), rectMenuBuildModeStores.y, rectMenuBuildModeStores.width, rectMenuBuildModeStores.height);

        TextureUtils.fixImage2D(menuBuildModeLeftTexture);

        // Left arrow placed in bar-group coordinates, 20 units above the bar's bottom edge, under
        // the stores tab.
        rectMenuBuildModeLeft = new Rect(rectMenuBuildModeStores.x, rectMenuBarGroup.height - (menuBuildModeLeftTexture.height + eH(20)), menuBuildModeLeftTexture.width, menuBuildModeLeftTexture.height);

        TextureUtils.fixImage2D(menuBuildModeRightTexture);

        // Right arrow mirrors the left one near the right screen edge, at the same height.
        rectMenuBuildModeRight = new Rect(Screen.width - (menuBuildModeRightTexture.width + eH(20)), rectMenuBarGroup.height - (menuBuildModeRightTexture.height + eH(20)), menuBuildModeRightTexture.width, menuBuildModeRightTexture.height);

        // The scroll viewport spans the gap between the arrows. With the left arrow at x 100,
        // width 40, and the right arrow at x 900, it starts at 140 and is 760 wide.
        rectMenuBuildModeGroup = new Rect(rectMenuBuildModeLeft.x + rectMenuBuildModeLeft.width, rectMenuBuildModeLeft.y, rectMenuBuildModeRight.x - (rectMenuBuildModeLeft.x + rectMenuBuildModeLeft.width), rectMenuBuildModeLeft.height);

        TextureUtils.fixImage2D(menuBuildModeBackBuild);

        rectMenuBuildModeSlot = new Rect(0, 0, menuBuildModeBackBuild.width, menuBuildModeBackBuild.height);
        // Width starts at 0 and is set per frame in OnGUIMenuBuildSelect once the slot count is
        // known.
        rectMenuBuildModeScroll = new Rect(0, 0, 0, menuBuildModeBackBuild.height);

        TextureUtils.fixImage2D(menuBuildModeFrontBuild);
        // Name strip aligned with the bottom edge of a slot.
        rectMenuBuildModeSlotName = new Rect(0, rectMenuBuildModeSlot.height - menuBuildModeFrontBuild.height, menuBuildModeFrontBuild.width, menuBuildModeFrontBuild.height);

        TextureUtils.fixImage2D(icoMenuBMSun);
        TextureUtils.fixImage2D(icoMenuBMFood);
        // Time icon in the slot's top-right corner. The category icon sits directly beneath it.
        rectMenuBuildModeTimeShow = new Rect(rectMenuBuildModeSlot.width - icoMenuBMSun.width, 0, icoMenuBMSun.width, icoMenuBMSun.height);
        rectMenuBuildModeCategory = new Rect(rectMenuBuildModeTimeShow.x, icoMenuBMSun.height, icoMenuBMFood.width, icoMenuBMFood.height);

        /*MENU BAR BUILD MODE*/

        /*BUILD MODE SELECTING*/
        rectMenuSelectingGroup = new Rect(rectMenuBarLine.x + eW(20), eH(28), Screen.width, rectMenuBuildModeSlot.height);
        rectMenuSelectingIcon = new Rect(0, 0, rectMenuBuildModeSlot.width, rectMenuBuildModeSlot.height);
        rectMenuSelectingTitle = new Rect(rectMenuSelectingIcon.width + eW(14), 0, rectMenuBuildModeSlot.width, eH(20));
        rectMenuSelectingTimer = new Rect(rectMenuSelectingTitle.x, rectMenuSelectingTitle.height, rectMenuBuildModeTimeShow.width, rectMenuBuildModeTimeShow.height);
        rectMenuSelectingCategory = new Rect(rectMenuSelectingTimer.x + rectMenuSelectingTimer.width, rectMenuSelectingTimer.y, rectMenuBuildModeCategory.width, rectMenuBuildModeCategory.height);
        // Description fills the slot-height panel below the timer and category icons.
        rectMenuSelectingDescrition = new Rect(rectMenuSelectingTimer.x, rectMenuSelectingTimer.y + rectMenuSelectingTimer.height, rectMenuBuildModeSlot.width, rectMenuSelectingGroup.height - (rectMenuSelectingTimer.y + rectMenuSelectingTimer.height));

        // Confirm sits 15 units right of the title column and cancel sits 40 units beyond confirm.
        rectMenuSelectingConfirm = new Rect(rectMenuSelectingTitle.x + rectMenuSelectingTitle.width + eW(15), rectMenuSelectingTitle.y, buildButtonTouch.width, buildButtonTouch.height);
        rectMenuSelectingCancel = new Rect(rectMenuSelectingConfirm.x + rectMenuSelectingConfirm.width + eW(40), rectMenuSelectingConfirm.y, rectMenuSelectingConfirm.width, rectMenuSelectingConfirm.height);
        /*BUILD MODE SELECTING*/

        /*BULD MODE SHOW MENU*/
        rectBuildShowTitleStatus = new Rect(rectMenuSelectingTitle.x, rectMenuSelectingTitle.y + rectMenuSelectingTitle.height, rectMenuBuildModeSlot.width * 2, eH(16));
        rectBuildShowProgress = new Rect(rectMenuSelectingTitle.x, rectBuildShowTitleStatus.y + eH(34), rectBuildShowTitleStatus.width, eH(40));

        // Status area of a ready store or service. It shares its origin with the stores tab and
        // has a fixed 305 by 140 size.
        rectBuildShowGroupStatus = new Rect(rectMenuBuildModeStores.x, rectMenuBuildModeStores.y, eW(305), eH(140));
        rectBuildShowTitle = new Rect(0, 0, rectMenuBuildModeSlot.width, eH(20));
        rectBuildShowStatus = new Rect(0, rectBuildShowTitle.height, rectBuildShowTitle.width, eH(16));

        // Data text starts 40 units below the status line, leaving room for the time and category
        // icon row.
        rectBuildShowData = new Rect(0, rectBuildShowStatus.y + rectBuildShowStatus.height + eH(40), rectBuildShowStatus.width * 2, eH(85));

        TextureUtils.fixImage2D(menuBuildSelectedinfo);
        TextureUtils.fixImage2D(menuBuildSelectedHireButton);
        TextureUtils.fixImage2D(menuBuildSelectedAlert);

        rectBuildShowSaleTitle = new Rect(eW(138), rectBuildShowStatus.y, eW(34), rectBuildShowStatus.height);
        rectBuildShowSaleValue = new Rect(rectBuildShowSaleTitle.x + rectBuildShowSaleTitle.width, eH(16), rectMenuBuildModeSlot.width, eH(22));

        // Collect button sits 5 units below the sale value, and the info button sits 5 units below
        // collect.
        rectBuildShowCollectValueGroup = new Rect(rectBuildShowSaleValue.x, rectBuildShowSaleValue.y + rectBuildShowSaleValue.height + eH(5), menuBuildSelectedinfo.width, menuBuildSelectedinfo.height);
        rectBuildShowCollectValueTexture = new Rect(0, 0, menuBuildSelectedinfo.width, menuBuildSelectedinfo.height);
        rectBuiltShowCollectValueTitle = new Rect(eW(42), 0, menuBuildSelectedinfo.width - eW(42), menuBuildSelectedinfo.height);

        rectBuildShowInfoGroup = new Rect(rectBuildShowCollectValueGroup.x, rectBuildShowCollectValueGroup.y + rectBuildShowCollectValueGroup.height + eH(5), rectBuildShowCollectValueGroup.width, rectBuildShowCollectValueGroup.height);

        // Second separator 10 units right of the status area. It uses the first separator's y,
        // width and height.
        rectBuildShowLine = new Rect(rectBuildShowGroupStatus.x + rectBuildShowGroupStatus.width + eW(10), rectMenuBarLine.y, rectMenuBarLine.width, rectMenuBarLine.height);

        // Action area runs from 10 units past the second separator to 20 units short of the screen
        // edge.
        rectBuildShowGroupActions = new Rect(rectBuildShowLine.x + rectBuildShowLine.width + eW(10), rectBuildShowGroupStatus.y, Screen.width - (rectBuildShowLine.x + rectBuildShowLine.width + eW(10)) - eW(20), rectBuildShowGroupStatus.height);
        // The four action buttons fill the corners of the action area: hire top-left, restock
        // bottom-left, upgrade top-right, restore bottom-right.
        rectBuildShowActionHire = new Rect(eW(10), eH(23), menuBuildSelectedHireButton.width, menuBuildSelectedHireButton.height);
        rectBuildShowActionTexture = new Rect(0, 0, rectBuildShowActionHire.width, rectBuildShowActionHire.height);
        rectBuildShowActionTitle = new Rect(eW(50), eH(10), rectBuildShowActionTexture.width - eW(50), eH(27));
        rectBuildShowActionCost = new Rect(rectBuildShowActionTitle.x, rectBuildShowActionTitle.y + rectBuildShowActionTitle.height, rectBuildShowActionTitle.width, eH(14));

        rectBuildShowActionRestock = new Rect(rectBuildShowActionHire.x, rectBuildShowGroupActions.height - rectBuildShowActionHire.height, rectBuildShowActionHire.width, rectBuildShowActionHire.height); 
        rectBuildShowActionUpgrade = new Rect(rectBuildShowGroupActions.width - rectBuildShowActionHire.width, rectBuildShowActionHire.y, rectBuildShowActionHire.width, rectBuildShowActionHire.height);
        rectBuildShowActionRestore = new Rect(rectBuildShowActionUpgrade.x, rectBuildShowActionRestock.y, rectBuildShowActionRestock.width, rectBuildShowActionRestock.height);

        TextureUtils.fixImage2D(menuBuildSelectedAlert);
        // Trouble row at the very top of the action area, above the hire button that starts at y
        // 23.
        rectBuildShowAlert = new Rect(rectBuildShowActionHire.x, 0, menuBuildSelectedAlert.width, menuBuildSelectedAlert.height);
        rectBuildShowAlertText = new Rect(rectBuildShowAlert.x + rectBuildShowAlert.width + eW(5), rectBuildShowAlert.y, eW(300), rectBuildShowAlert.height);
        rectBuildShowIconTime = new Rect(0, rectBuildShowStatus.y + rectBuildShowStatus.height + eH(5), icoMenuBMSun.width, icoMenuBMSun.height);
        rectBuildShowIconType = new Rect(rectBuildShowIconTime.x + icoMenuBMSun.width, rectBuildShowIconTime.y, icoMenuBMFood.width, icoMenuBMFood.height);
        /*BULD MODE SHOW MENU*/

        /*CHAT GROUP*/
        TextureUtils.fixImage2D(menuChatbackground);
        // Chat box on the left, 20 units above the menu bar.
        rectChatGroup = new Rect(eW(20), rectMenuBarGroup.y - eH(20) - menuChatbackground.height, menuChatbackground.width, menuChatbackground.height);
        rectChatTexture = new Rect(0, 0, menuChatbackground.width, menuChatbackground.height);
        /*CHAT GROUP*/

        /*BOXES*/
        TextureUtils.fixImage2D(boxesClose);
        TextureUtils.fixImage2D(boxesInfoTitle);
        TextureUtils.fixImage2D(boxesInfoBackground);
        TextureUtils.fixImage2D(boxesInfoActionButton);
        TextureUtils.fixImage2D(boxesUpgradeTitle);
        TextureUtils.fixImage2D(boxesUpgradeBackground);
        TextureUtils.fixImage2D(boxesUpgradeButton);
        TextureUtils.fixImage2D(boxesButtonRed);
        TextureUtils.fixImage2D(boxesButtonOrange);
        TextureUtils.fixImage2D(boxesBankTitle);

        // Side panel body 20 units from the right edge and 20 above the bar. Its title strip sits
        // 5 units above it.
        rectBoxesGroup = new Rect(Screen.width - eW(20) - boxesUpgradeBackground.width, rectMenuBarGroup.y - eH(20) - boxesUpgradeBackground.height, boxesUpgradeBackground.width, boxesUpgradeBackground.height);
        rectBoxesGroupTitle = new Rect(rectBoxesGroup.x, rectBoxesGroup.y - eH(5) - boxesUpgradeTitle.height, boxesUpgradeTitle.width, boxesUpgradeTitle.height);
        rectBoxesGroupTextures = new Rect(0, 0, rectBoxesGroupTitle.width, rectBoxesGroupTitle.height);
        rectBoxesTitleLabel = new Rect(eW(60), 0, rectBoxesGroupTextures.width, rectBoxesGroupTextures.height);

        // Close button 10 units in from the right end of the title strip.
        rectBoxesClose = new Rect(rectBoxesGroupTextures.width - (boxesClose.width + eW(10)), eH(7), boxesClose.width, boxesClose.height);

        rectBoxesGroupContent = new Rect(0, 0, rectBoxesGroup.width, rectBoxesGroup.height);
        rectBoxesInfoContent = new Rect(eW(10), eH(10), rectBoxesGroupContent.width - eW(10), eH(130));

        // Fire button in the bottom-right of the panel body, destroy button in the bottom-left on
        // the same row.
        rectBoxesInfoActionButtonFire = new Rect(rectBoxesGroupContent.width - boxesInfoActionButton.width - eW(10), rectBoxesGroupContent.height - boxesInfoActionButton.height - eH(20), boxesInfoActionButton.width, boxesInfoActionButton.height);
        rectBoxesInfoActionButtonDestroy = new Rect(eW(10), rectBoxesInfoActionButtonFire.y, rectBoxesInfoActionButtonFire.width, rectBoxesInfoActionButtonFire.height);
        // Destroy button for environment builds, drawn 10 units below the title in the placement
        // panel layout.
        rectBUildShowDestroyButton = new Rect(rectMenuSelectingTitle.x, rectMenuSelectingTitle.y + rectMenuSelectingTitle.height + eH(10), rectBoxesInfoActionButtonDestroy.width, rectBoxesInfoActionButtonDestroy.height);

        // One upgrade row. Its y is reset and then advanced per visible row on each draw. Text
        // takes the width left over by the button.
        rectBoxesUpgradeGroup = new Rect(eW(10), eH(10), rectBoxesInfoContent.width, boxesUpgradeButton.height);
        rectBoxesUpgradeAbout = new Rect(0, 0, rectBoxesUpgradeGroup.width - boxesUpgradeButton.width, boxesUpgradeButton.height);
        rectBoxesUpgradeButton = new Rect(rectBoxesUpgradeGroup.width - boxesUpgradeButton.width - eW(10), 0, boxesUpgradeButton.width, boxesUpgradeButton.height);

        /*BOXES*/


        /*MINI CHAT*/
        rectChatGroupMinilog = new Rect(Screen.width - (rectChatGroup.width + eW(10)), eH(20), rectChatGroup.width, rectChatGroup.height);
        rectChatLabel = new Rect(eW(93), eH(5), rectChatGroupMinilog.width - eW(103), rectChatGroupMinilog.height - eH(10));
        /*MINI CHAT*/

        /*ALERT*/
        TextureUtils.fixImage2D(alertBackgroundTexture);
        TextureUtils.fixImage2D(alertOkTexture);
        TextureUtils.fixImage2D(alertYesTexture);
        TextureUtils.fixImage2D(alertNoTexture);

        // Alert dialog centred on screen. For example, a 400 by 250 backdrop on 1280 by 720 starts
        // at 440, 235.
        rectAlertGroup = new Rect(Screen.width / 2 - alertBackgroundTexture.width / 2, Screen.height / 2 - alertBackgroundTexture.height / 2, alertBackgroundTexture.width, alertBackgroundTexture.height);
        rectAlertBackground = new Rect(0, 0, rectAlertGroup.width, rectAlertGroup.height);
        rectAlertTitle = new Rect(eW(20), eH(13), rectAlertGroup.width, eH(32));
        rectAlertContent = new Rect(0, eH(47), rectAlertGroup.width, eH(125));
        // Narrower content area 145 units in from the left, used by the three themed alert types.
        rectAlertContentSecond = new Rect(eW(145), eH(47), eW(250), eH(125));

        // OK is centred under the content, 10 units below it. Yes and No share that row, 30 units
        // from each side.
        rectAlertOkButton = new Rect(rectAlertGroup.width / 2 - (alertOkTexture.width / 2), rectAlertContent.y + rectAlertContent.height + eH(10), alertOkTexture.width, alertOkTexture.height);
        rectAlertYesButton = new Rect(eW(30), rectAlertOkButton.y, alertYesTexture.width, alertYesTexture.height);
        rectAlertNoButton = new Rect(rectAlertGroup.width - alertNoTexture.width - eW(30), rectAlertOkButton.y, alertNoTexture.width, alertNoTexture.height);

        rectAlertbackgroundGeral = new Rect(0, 0, Screen.width, Screen.height);


        /*ALERT*/

        /*RESEARCH RECT*/
        TextureUtils.fixImage2D(backgroundResearch);
        TextureUtils.fixImage2D(iconDefault);

        TextureUtils.fixImage2D(researchButtonTexture);

        // Info and settings buttons are laid out inside the same area as the placeholder label.
        rectGroupInfoArea = new Rect(rectEmptyAllTypes.x, rectEmptyAllTypes.y, rectEmptyAllTypes.width, rectEmptyAllTypes.height);

        // Info-area slots from left: missions, research, advertise, contracts, with 10-unit gaps.
        // Settings reuses the first slot for help and the second for buy or save.
        rectMissionsButton = new Rect(eW(10), 0, researchButtonTexture.width, researchButtonTexture.height);
        rectResearchButton = new Rect(rectMissionsButton.x + researchButtonTexture.width + eW(10), 0, researchButtonTexture.width, researchButtonTexture.height);
        rectAdvertiseButton = new Rect(rectResearchButton.x + rectResearchButton.width + eW(10), rectResearchButton.y, rectResearchButton.width, rectResearchButton.height);
        rectConstractButton = new Rect(rectAdvertiseButton.x + rectAdvertiseButton.width + eW(10), rectAdvertiseButton.y, rectAdvertiseButton.width, rectAdvertiseButton.height);
        // Exit button aligned 20 units from the right end of the info area.
        rectSettingsExit = new Rect(rectGroupInfoArea.width - rectMissionsButton.width - eW(20), rectMissionsButton.y, rectMissionsButton.width, rectMissionsButton.height);

        rectResearchButtonTexture = new Rect(0, 0, rectResearchButton.width, rectResearchButton.height);
        // Button caption occupies the part of the button below y 89.
        rectResearchButtonLabel = new Rect(0, eH(89), rectResearchButtonTexture.width, rectResearchButtonTexture.height - eH(89));

        // Research and bank option list origin inside the panel body. Its height is resized on
        // each draw to fit the entries.
        rectBoxesResearchGroup = new Rect(eW(10), eH(10), backgroundResearch.width, backgroundResearch.height);

        rectBoxesResearchItem = new Rect(0, 0, backgroundResearch.width, backgroundResearch.height);
        rectBoxesResearchItemTexture = new Rect(0, 0, rectBoxesResearchItem.width, rectBoxesResearchItem.height);
        rectBoxesResearchIcon = new Rect(0, 0, iconDefault.width, iconDefault.height);
        // Research title sits to the right of the icon. The cost line is 18 units lower in the
        // same column.
        rectBoxesResearchTitle = new Rect(rectBoxesResearchIcon.width + eW(10), eH(5), rectBoxesResearchItem.width - (rectBoxesResearchIcon.width + eW(10)), rectBoxesResearchItem.height - eH(10));
        rectBoxesReserachCost = new Rect(rectBoxesResearchTitle.x, rectBoxesResearchTitle.y + eH(18), rectBoxesResearchTitle.width, rectBoxesResearchTitle.height);

        /*RESEARCH RECT*/

        /*MISSIONS RECT*/

        TextureUtils.fixImage2D(missionsBackground);
        TextureUtils.fixImage2D(missionsClose);
        TextureUtils.fixImage2D(missionsLeft);
        TextureUtils.fixImage2D(missionsRight);

        // Missions window centred on screen at its background's size.
        rectBoxesMissionsGroup = new Rect(Screen.width / 2 - missionsBackground.width / 2, Screen.height / 2 - missionsBackground.height / 2, missionsBackground.width, missionsBackground.height);
        rectBoxesMissionsGroupTexture = new Rect(0, 0, rectBoxesMissionsGroup.width, rectBoxesMissionsGroup.height);
        rectBoxesMissionsTitle = new Rect(eW(20), 0, eW(200), eH(70));
        rectBoxesMissionsClose = new Rect(rectBoxesMissionsGroup.width - missionsClose.width - eW(5), eH(5), missionsClose.width, missionsClose.height);
        // Mission text starts 165 units in from the left, below the 70-unit title, and is 200
        // units tall.
        rectBoxesMissionsContent = new Rect(eW(165), rectBoxesMissionsTitle.height + eH(20), rectBoxesMissionsGroup.width - eW(165) - eW(20), eH(200));

        rectBoxesMissionsLeft = new Rect(eW(20), rectBoxesMissionsGroup.height - missionsLeft.height - eH(20), missionsLeft.width, missionsLeft.height);
        rectBoxesMissionsRight = new Rect(rectBoxesMissionsGroup.width - missionsRight.width - eW(20), rectBoxesMissionsLeft.y, missionsRight.width, missionsRight.height);
        // Page counter fills the gap between the two arrows on the same row.
        rectBoxesMissionsPagination = new Rect(rectBoxesMissionsLeft.width + rectBoxesMissionsLeft.x, rectBoxesMissionsRight.y, rectBoxesMissionsRight.x - rectBoxesMissionsLeft.x - rectBoxesMissionsLeft.width, missionsRight.height);

        /*MISSIONS RECT*/

        /* INTEREST RECTS */

        TextureUtils.fixImage2D(icoInterestCloth);
        rectIconPersonTouch = new Rect(0, 0, icoInterestCloth.width, icoInterestCloth.height);


        /* INTEREST RECTS */

        /*TUTORIAL*/

        TextureUtils.fixImage2D(tutorialBackground);
        TextureUtils.fixImage2D(tutorialButtonActive);
        TextureUtils.fixImage2D(tutorialButtonInactive);

        // Tutorial window centred. Its close button reuses the missions close size, 5 units from
        // the corner.
        rectTutorialGroup = new Rect(Screen.width / 2 - tutorialBackground.width / 2, Screen.height / 2 - tutorialBackground.height / 2, tutorialBackground.width, tutorialBackground.height);
        rectTutorialGroupTexture = new Rect(0, 0, rectTutorialGroup.width, rectTutorialGroup.height);
        rectTutorialClose = new Rect(rectTutorialGroup.width - rectBoxesMissionsClose.width - eW(5), eH(5), rectBoxesMissionsClose.width, rectBoxesMissionsClose.height);
        rectTutorialTitle = new Rect(eW(60), 0, rectTutorialGroup.width, eH(65));


        // Column of page buttons below the 72-unit header, as wide as one button.
        rectTutorialButtonGroup = new Rect(0, eH(72), tutorialButtonActive.width, rectTutorialGroup.height - eH(72));
        rectTutorialButton = new Rect(0, 0, tutorialButtonActive.width, tutorialButtonActive.height);

        rectTutorialContentTitle = new Rect(rectTutorialButtonGroup.width, rectTutorialButtonGroup.y, rectTutorialGroup.width - rectTutorialButtonGroup.width, rectTutorialButton.height);
        // Page text sits under its title, 10 units in from the column edge, and runs to the window
        // bottom.
        rectTutorialContent = new Rect(rectTutorialContentTitle.x + eW(10), rectTutorialContentTitle.y + rectTutorialContentTitle.height, rectTutorialContentTitle.width - eW(10), rectTutorialGroup.height - (rectTutorialContentTitle.y + rectTutorialContentTitle.height));

        /*TUTORIAL*/



        if (TextureUtils.needFixTexture && resizable.Length > 0)
        {

            // For example, sizes {14, 12, 10} set the label to eH(14), customStyles[0] to eH(12)
            // and customStyles[1] to eH(10). A skin needs at least sizes.Length - 1 custom styles.
            for(int i = 0; i < resizable.Length; i++)
            {
                if (resizable[i].sizes.Length > 0)
                {
                    resizable[i].skin.label.fontSize = Mathf.RoundToInt(eH(resizable[i].sizes[0]));
                    for (int a = 1; a < resizable[i].sizes.Length;a++)
                        resizable[i].skin.customStyles[a-1].fontSize = Mathf.RoundToInt(eH(resizable[i].sizes[a]));
                }
            }
        }
    }


    private void Start()
    {
        // Read in Start rather than Awake, so MainGame.locale only has to be loaded by the time
        // Start runs.
        globalMoneySymbol = MainGame.locale.gameplay.general.money_symbol;
    }

    private void Update()
    {

        // Touch scrolling and snap-back run only while the build strip is showing.
        if (menuBarStatus == MenuBarStatusType.build_mode)
        {
            if (Input.touchCount > 0) // TOUCH SCROLL
            {
                Touch tch = Input.GetTouch(0);
                // The start of a touch decides whether this gesture may scroll, so a drag that
                // begins elsewhere never moves the strip.
                if (tch.phase == TouchPhase.Began)
                {
                    if (checkIfInteractionIn(rectMenuBuildModeGroup , true)) //had to be inverse or its all blocked
                    {
                        scrollstartedin = true;
                    }
                    else
                    {
                        scrollstartedin = false;
                    }
                }

                // A drag scrolls only when the content is wider than the viewport. A finger moving
                // 30 px left lowers x by 30 and shifts the slots left.
                if (tch.phase == TouchPhase.Moved && rectMenuBuildModeScroll.width > rectMenuBuildModeGroup.width && scrollstartedin)
                {
                    rectMenuBuildModeScroll.x += tch.deltaPosition.x;
                    disabledPurchaseButton = true;
                }
                else if (tch.phase == TouchPhase.Began)
                {
                    // Only a new touch clears the flag. It stays set on the Ended frame, whose
                    // release OnGUI reads as a click, and clears once no finger is down.
                    disabledPurchaseButton = false;
                }
                // Leaving Update here also pauses the mini log timer below for as long as a finger
                // is down in build mode.
                return;
            }
            else
            {
                disabledPurchaseButton = false;
                // Lower scroll bound is minus (content width minus viewport width). With 1200
                // content and an 800 viewport, the bound is -400, so x = -450 is eased back toward
                // -400.
                if (rectMenuBuildModeScroll.x < (rectMenuBuildModeScroll.width - rectMenuBuildModeGroup.width) * -1 && rectMenuBuildModeScroll.width > rectMenuBuildModeGroup.width)
                {
                    // Easing factor Time.deltaTime * 25 is about 0.42 at 60 fps, so the strip
                    // settles within a few frames.
                    rectMenuBuildModeScroll.x = Mathf.Lerp(rectMenuBuildModeScroll.x, (rectMenuBuildModeScroll.width - rectMenuBuildModeGroup.width) * -1, Time.deltaTime * 25);
                }
                else if (rectMenuBuildModeScroll.x > 0)
                {
                    // Overscroll past the left start eases back to 0.
                    rectMenuBuildModeScroll.x = Mathf.Lerp(rectMenuBuildModeScroll.x, 0, Time.deltaTime * 25);
                }
            }
        }

        // The head message is retired once it has shown for eight seconds. A minilogStarted of 0
        // means nothing is showing.
        if(minilogStarted >0 && Time.time > minilogStarted + 8)
        {

            // If another message waits, it becomes the head, its eight seconds start now and the
            // warning sound plays again. Removing the last message sets the timer back to idle.
            if(miniLogs.Count > 1)
            {
                miniLogs.RemoveAt(0);
                minilogStarted = Time.time;
                _audioManager.playFx(AudioManager.FxType.warning2);
            }
            else if(miniLogs.Count > 0)
            {
                miniLogs.RemoveAt(0);
                minilogStarted = 0;
            }

        }
    }

    /// <summary>
    /// True when the first touch or, with no touch, the mouse is inside pos in GUI coordinates. The
    /// y value is flipped because Input measures from the bottom-left and GUI Rects from the
    /// top-left.
    /// </summary>
    private bool checkIfInteractionIn(Rect pos)
    {
        Vector3 mousePosition = Input.mousePosition;
        mousePosition.y = Screen.height - mousePosition.y;

        if (Input.touchCount > 0)
        {
            Touch tch = Input.GetTouch(0);
            // Only touch 0 is tested. Extra fingers never count.
            if (pos.Contains(new Vector2(tch.position.x, Screen.height - tch.position.y)))
            {
                return true;
            }
        }
        else
            if (pos.Contains(mousePosition))
            {
                return true;
            }

        return false;
    }

    /// <summary>
    /// With inverse set, the raw Input position is tested without the y flip, so pos must be a Rect
    /// expressed from the bottom of the screen. With inverse false, this falls through to the
    /// flipped version.
    /// </summary>
    private bool checkIfInteractionIn(Rect pos , bool inverse)
    {
        if (!inverse)
            return checkIfInteractionIn(pos);
        Vector3 mousePosition = Input.mousePosition;

        if (Input.touchCount > 0)
        {
            Touch tch = Input.GetTouch(0);
            if (pos.Contains(new Vector2(tch.position.x, tch.position.y)))
            {
                return true;
            }
        }
        else
            if (pos.Contains(mousePosition))
        {
            return true;
        }
      
        return false;
    }

    /// <summary>
    /// World input is denied while the pointer is over the timer box or the bar, over the open
    /// panel's title or body, over the missions or tutorial window when open, or anywhere on screen
    /// while an alert is queued.
    /// </summary>
    public bool mouseOrTouchPermission()
    {
        bool result = true;

        if (checkIfInteractionIn(rectTimerBoxGroup) || checkIfInteractionIn(rectMenuBarGroup) || (boxStatusType != BoxStatus.none && (checkIfInteractionIn(rectBoxesGroupTitle) || checkIfInteractionIn(rectBoxesGroup) || (boxStatusType == BoxStatus.missions && checkIfInteractionIn(rectBoxesMissionsGroup)) || (boxStatusType == BoxStatus.tutorial && checkIfInteractionIn(rectTutorialGroup)))) || (alerts.Count > 0 && checkIfInteractionIn(rectAlertbackgroundGeral)))
            result = false;

        return result;
    }

    /// <summary>
    /// Same areas as mouseOrTouchPermission, but each tested through the unflipped inverse
    /// comparison.
    /// </summary>
    public bool mouseOrTouchPermissionInverse()
    {
        bool result = true;

        if (checkIfInteractionIn(rectTimerBoxGroup , true) || checkIfInteractionIn(rectMenuBarGroup , true) || (boxStatusType != BoxStatus.none && (checkIfInteractionIn(rectBoxesGroupTitle, true) || checkIfInteractionIn(rectBoxesGroup, true) || (boxStatusType == BoxStatus.missions && checkIfInteractionIn(rectBoxesMissionsGroup, true)) || (boxStatusType == BoxStatus.tutorial && checkIfInteractionIn(rectTutorialGroup, true)))) || (alerts.Count > 0 && checkIfInteractionIn(rectAlertbackgroundGeral, true)))
        {
            result = false;
        }

        return result;
    }

#region OnGui
    /*UI RENDER AREA */
    void OnGUI()
    {
        // Draw order sets layering: world balloons first, then the bars and panels, and alerts
        // last so they cover everything.
        GUI.depth = 0;
        GUI.skin = globalSkin;
        // An open alert is modal: the controls drawn beneath it take no clicks.
        GUI.enabled = alerts.Count == 0;
        // Balloons are drawn before the bars so the bars paint over any balloon that drifts
        // beneath them.
        OnGUIIcons();
        OnGUITimerBox();
        OnGUIChat();
        OnGUIMenuBar();
        OnGUIBoxes();
        // Restored before the alerts so the alert buttons stay clickable.
        GUI.enabled = true;
        OnGUIAlerts();        
    }



    /// <summary>
    /// Public entry point that switches the bar to a selected build's view. OnGUIBuildSelectShow
    /// then reads BuildManager.buildSelected each frame.
    /// </summary>
    public void buildOnSelectedEvent()
    {
        menuBarStatus = MenuBarStatusType.build_select;
    }
    
    

    /// <summary>
    /// Shows only the head alert, so queued alerts appear one at a time in the order they were
    /// added.
    /// </summary>
    private void OnGUIAlerts()
    {
        GUI.skin = alertSkin;
        
        if(alerts.Count >0)
        {
            GUI.skin = alertSkin;

            // Covers the screen, and the earlier GUI.enabled toggle keeps the controls drawn
            // underneath from reacting to clicks.
            GUI.DrawTexture(rectAlertbackgroundGeral, alertBackgroundGeral.texture);
            
            GUI.BeginGroup(rectAlertGroup);

            if (alerts[0].type == Alert.typeStyle.message){

                GUI.DrawTexture(rectAlertBackground, alertBackgroundTexture.texture);



                GUI.Label(rectAlertTitle, MainGame.locale.gameplay.menus.general.alert.ToUpper(), GUI.skin.customStyles[0]);
                GUI.Label(rectAlertContent, alerts[0].message);
                GUI.DrawTexture(rectAlertOkButton, alertOkTexture.texture);

                // Invisible button over the drawn OK texture. It consumes the click for that area.
                bool ok = GUI.Button(rectAlertOkButton, GUIContent.none);

                if(ok)
                {
                    _audioManager.playFx(AudioManager.FxType.clickButton);
                    alerts.RemoveAt(0);
                }

            }
            else if (alerts[0].type == Alert.typeStyle.confirm)
            {
                GUI.DrawTexture(rectAlertBackground, alertBackgroundTexture.texture);

                GUI.Label(rectAlertTitle, MainGame.locale.gameplay.menus.general.alert.ToUpper(), GUI.skin.customStyles[0]);
                GUI.Label(rectAlertContent, alerts[0].message);
                GUI.DrawTexture(rectAlertYesButton, alertYesTexture.texture);
                GUI.DrawTexture(rectAlertNoButton, alertNoTexture.texture);

                bool no = GUI.Button(rectAlertNoButton, GUIContent.none);
                // Both buttons are evaluated each frame, but one mouse-up event can satisfy only
                // one of them.
                bool yes = GUI.Button(rectAlertYesButton, GUIContent.none);

                GUI.Label(rectAlertYesButton, MainGame.locale.gameplay.menus.general.yes, GUI.skin.customStyles[1] );
                GUI.Label(rectAlertNoButton, MainGame.locale.gameplay.menus.general.no, GUI.skin.customStyles[1]);

                if(no)
                {
                    _audioManager.playFx(AudioManager.FxType.clickButton);
                    alerts.RemoveAt(0);
                }
                if(yes)
                {
                    _audioManager.playFx(AudioManager.FxType.clickButton);
                    // Yes first closes any open side panel, then runs the subscribers, and only
                    // then dequeues. An alert added by a handler therefore queues behind the
                    // remaining ones.
                    boxStatusType = BoxStatus.none;
                    alerts[0].exec();
                    alerts.RemoveAt(0);
                }


            }
            else if (alerts[0].type == Alert.typeStyle.sustentabilidade)
            {
                GUI.DrawTexture(rectAlertBackground, alertBackgroundSustentabilidade.texture);

                GUI.Label(rectAlertTitle, MainGame.locale.gameplay.menus.general.alert.ToUpper(), GUI.skin.customStyles[0]);
                // Themed alerts use the narrower content area so the text avoids the left part of
                // their artwork.
                GUI.Label(rectAlertContentSecond, alerts[0].message);
                GUI.DrawTexture(rectAlertOkButton, alertOkTexture.texture);

                bool ok = GUI.Button(rectAlertOkButton, GUIContent.none);
                

                if (ok)
                {
                    _audioManager.playFx(AudioManager.FxType.clickButton);
                    alerts.RemoveAt(0);
                }

            }
            else if (alerts[0].type == Alert.typeStyle.holiday)
            {
                GUI.DrawTexture(rectAlertBackground, alertBackgroundHoliday.texture);

                GUI.Label(rectAlertTitle, MainGame.locale.gameplay.menus.general.alert.ToUpper(), GUI.skin.customStyles[0]);
                GUI.Label(rectAlertContentSecond, alerts[0].message);
                GUI.DrawTexture(rectAlertOkButton, alertOkTexture.texture);

                bool ok = GUI.Button(rectAlertOkButton, GUIContent.none);
                

                if (ok)
                {
                    _audioManager.playFx(AudioManager.FxType.clickButton);
                    alerts.RemoveAt(0);
                }

            }
            else if (alerts[0].type == Alert.typeStyle.enemy)
            {
                GUI.DrawTexture(rectAlertBackground, alertBackgroundEnemy.texture);

                GUI.Label(rectAlertTitle, MainGame.locale.gameplay.menus.general.alert.ToUpper(), GUI.skin.customStyles[0]);
                GUI.Label(rectAlertContentSecond, alerts[0].message);
                GUI.DrawTexture(rectAlertYesButton, alertYesTexture.texture);
                GUI.DrawTexture(rectAlertNoButton, alertNoTexture.texture);

                bool no = GUI.Button(rectAlertNoButton, GUIContent.none);
                bool yes = GUI.Button(rectAlertYesButton, GUIContent.none);

                GUI.Label(rectAlertYesButton, MainGame.locale.gameplay.menus.general.yes, GUI.skin.customStyles[1]);
                GUI.Label(rectAlertNoButton, MainGame.locale.gameplay.menus.general.no, GUI.skin.customStyles[1]);

                if (no)
                {
                    _audioManager.playFx(AudioManager.FxType.clickButton);
                    alerts.RemoveAt(0);
                }
                if (yes)
                {
                    _audioManager.playFx(AudioManager.FxType.clickButton);
                    boxStatusType = BoxStatus.none;
                    alerts[0].exec();
                    alerts.RemoveAt(0);
                }


            }


            GUI.EndGroup();
        }
    }

    /// <summary>
    /// Wraps the text as a message-style alert with a single OK button.
    /// </summary>
    public void addAlert(string alertContest)
    {
        alerts.Add(new Alert(alertContest));
    }

    public void addAlert(Alert alertContest)
    {
        alerts.Add(alertContest);
    }

    private void OnGUIBoxesTutorial()
    {
        // The tutorial belongs to settings mode and closes as soon as the bar leaves it.
        if (menuBarStatus != MenuBarStatusType.settings)
        {
            boxStatusType = BoxStatus.none;
            return;
        }

        GUI.skin = tutorialSkin;
        GUI.BeginGroup(rectTutorialGroup);
        GUI.DrawTexture(rectTutorialGroupTexture, tutorialBackground.texture);


        GUI.Label(rectTutorialTitle, MainGame.locale.gameplay.menus.boxes.help, GUI.skin.customStyles[0]);


        GUI.DrawTexture(rectTutorialClose, missionsClose.texture);
        bool close = GUI.Button(rectTutorialClose, GUIContent.none);

        if (close)
        {
            // Closing takes effect next frame. The rest of the window still draws now, which keeps
            // the group calls balanced.
            boxStatusType = BoxStatus.none;
        }

        GUI.BeginGroup(rectTutorialButtonGroup);

        if (MainGame.locale.gameplay.general.tutoriais != null && MainGame.locale.gameplay.general.tutoriais.Length > 0)
        {
            for (int i = 0; i < MainGame.locale.gameplay.general.tutoriais.Length; i++)
            {
                // Buttons stack by index, each one button-height below the previous.
                rectTutorialButton.y = rectTutorialButton.height * i;

                // The current page's button is drawn highlighted and has no click handler.
                if (keyToTutorial == i)
                {
                    GUI.DrawTexture(rectTutorialButton, tutorialButtonActive.texture);
                    GUI.Label(rectTutorialButton, MainGame.locale.gameplay.general.tutoriais[i].button, GUI.skin.customStyles[1]);
                }
                else
                {
                    GUI.DrawTexture(rectTutorialButton, tutorialButtonInactive.texture);
                    GUI.Label(rectTutorialButton, MainGame.locale.gameplay.general.tutoriais[i].button, GUI.skin.customStyles[1]);
                    bool click = GUI.Button(rectTutorialButton, GUIContent.none);

                    if (click)
                    {
                        keyToTutorial = i;
                    }
                }

            }
        }

        GUI.EndGroup();

        if (MainGame.locale.gameplay.general.tutoriais != null && MainGame.locale.gameplay.general.tutoriais.Length > 0)
        {
            // keyToTutorial indexes tutoriais directly. It is valid because it is set only from a
            // button index or reset to 0 on open.
            GUI.Label(rectTutorialContentTitle, MainGame.locale.gameplay.general.tutoriais[keyToTutorial].title, GUI.skin.customStyles[2]);
            GUI.Label(rectTutorialContent, MainGame.locale.gameplay.general.tutoriais[keyToTutorial].content, GUI.skin.customStyles[3]);
        }
        GUI.EndGroup();
    }

    /// <summary>
    /// Draws whichever single panel boxStatusType names. Each case first checks that the bar mode
    /// still matches and closes itself if not. Returning early inside a case is only safe before
    /// any BeginGroup. The close-button returns below end the title group first.
    /// </summary>
    public void OnGUIBoxes()
    {
        GUI.skin = boxesSkin;

		bool close = false;



        // Only one panel is drawn per frame. Each case checks that its bar mode still matches
        // before drawing.
        switch (boxStatusType)
        {
            case BoxStatus.tutorial:
                OnGUIBoxesTutorial();
                break;
            case BoxStatus.missions:
                    // Missions live in info mode. Switching the bar elsewhere closes the window.
                    if (menuBarStatus != MenuBarStatusType.info)
                    {
                        boxStatusType = BoxStatus.none;
                        return;
                    }
                    GUI.skin = missionsSkin;
                    GUI.BeginGroup(rectBoxesMissionsGroup);
                    GUI.DrawTexture(rectBoxesMissionsGroupTexture, missionsBackground.texture);
                    GUI.DrawTexture(rectBoxesMissionsClose, missionsClose.texture);
                    close = GUI.Button(rectBoxesMissionsClose, GUIContent.none);
                    // Closing sets the state for the next frame but keeps drawing, so the EndGroup
                    // at the end of the case still runs.
                    if (close)
                    {
                        boxStatusType = BoxStatus.none;
                    }

                    GUI.Label(rectBoxesMissionsTitle, MainGame.locale.gameplay.menus.boxes.missions.ToUpper(), GUI.skin.customStyles[0]);
                    if (_researchManager.listShowMissons.Count > 0)
                    {
                        // Resets to the first page if the mission list shrank below the current
                        // index.
                        if (keyToMissions > _researchManager.listShowMissons.Count - 1)
                        { keyToMissions = 0; }

                        // listShowMissons holds indices into listOfMissions, so the page number
                        // maps to a mission in two steps.
                        ResearchManager.Missions mission = _researchManager.listOfMissions[_researchManager.listShowMissons[keyToMissions]];

                        StringBuilder text = new StringBuilder();
                        // Money missions fill the first template's {money} and {reward}. For
                        // example, need 5000 and reward 1000 give those two numbers. Other
                        // missions fill {build} with the store name at index need.
                        if (mission.type == ResearchManager.Missions.MissionType.money)
                        {
                            text.Append(MainGame.locale.gameplay.general.missions[0]);
                            text.Replace("{money}", mission.need.ToString());
                            text.Replace("{reward}", mission.reward.ToString());
                        }
                        else
                        {
                            text.Append(MainGame.locale.gameplay.general.missions[1]);
                            text.Replace("{build}", MainGame.locale.gameplay.general.builds.stores[mission.need]);
                            text.Replace("{reward}", mission.reward.ToString());
                        }

                        GUI.Label(rectBoxesMissionsContent, text.ToString(), GUI.skin.customStyles[1]);

                        // The right arrow appears only when a later page exists. The left arrow
                        // appears from page two on.
                        if (keyToMissions < _researchManager.listShowMissons.Count - 1)
                        {
                            GUI.DrawTexture(rectBoxesMissionsRight, missionsRight.texture);
                            bool right = GUI.Button(rectBoxesMissionsRight, GUIContent.none);

                            if (right)
                            {
                                keyToMissions++;

                            }
                        }

                        if (keyToMissions > 0 && keyToMissions <= _researchManager.listShowMissons.Count - 1)
                        {
                            GUI.DrawTexture(rectBoxesMissionsLeft, missionsLeft.texture);

                            bool left = GUI.Button(rectBoxesMissionsLeft, GUIContent.none);
                            if (left)
                            {

                                keyToMissions--;
                            }
                        }

                        // One-based counter, e.g. "2 / 5" when keyToMissions is 1 of five
                        // missions.
                        GUI.Label(rectBoxesMissionsPagination, (keyToMissions + 1).ToString() + " / " + _researchManager.listShowMissons.Count, GUI.skin.customStyles[2]);

                    }
                    else if (_gameManager.buildType == GameManager.BuildStyleType.demo)
                        GUI.Label(rectBoxesMissionsContent, MainGame.locale.gameplay.menus.boxes.demo_version, GUI.skin.customStyles[1]);
                    else
                        GUI.Label(rectBoxesMissionsContent, MainGame.locale.gameplay.menus.boxes.nomissions, GUI.skin.customStyles[1]);

                    GUI.EndGroup();
                break;
            case BoxStatus.info:
                    if (menuBarStatus != MenuBarStatusType.build_select)
                    {
                        boxStatusType = BoxStatus.none;
                        return;
                    }
                    // Reads the selection every frame, so the panel follows whatever BuildManager
                    // currently has selected.
                    Build buildInfo = _buildManager.buildSelected;                
                    // Only stores and services have an info panel. Other build types close it.
                    if ((buildInfo.buildType != Build.BuildTypeStyle.store && buildInfo.buildType != Build.BuildTypeStyle.service )|| buildInfo == null)
                    {
                        boxStatusType = BoxStatus.none;
                        return;
                    }
                    // The title strip is its own group. On close it is ended before returning, so
                    // no group is left open.
                    GUI.BeginGroup(rectBoxesGroupTitle);
                    GUI.DrawTexture(rectBoxesGroupTextures, boxesInfoTitle.texture);
                    GUI.Label(rectBoxesTitleLabel, MainGame.locale.gameplay.menus.build_mode.info.ToUpper(), GUI.skin.customStyles[0]);

                    GUI.DrawTexture(rectBoxesClose, boxesClose.texture);
                    close = GUI.Button(rectBoxesClose, GUIContent.none);
                    if (close)
                    {
                        boxStatusType = BoxStatus.none;
                        GUI.EndGroup();
                        return;
                    }
                    GUI.EndGroup();
                    GUI.BeginGroup(rectBoxesGroup);
                    GUI.DrawTexture(rectBoxesGroupContent, boxesInfoBackground.texture);

                    StringBuilder info = new StringBuilder();

                    // Daily stores list morningHour to sunshineHour as their period. Other stores
                    // list the hours in the opposite order.
                    if (buildInfo.properties.isDailyStore)
                    {
                        info.Append(MainGame.locale.gameplay.menus.boxes.period + ": " + MainGame.morningHour + "h - " + MainGame.sunshineHour + "h" + "\n");
                    }
                    else
                    {
                        info.Append(MainGame.locale.gameplay.menus.boxes.period + ": " + MainGame.sunshineHour + "h - " + MainGame.morningHour + "h" + "\n");
                    }

                    // Shows the total wage bill with its breakdown. For example, an employee cost
                    // of 50 with 3 hired gives "$150 ($50 x3)".
                    info.Append(MainGame.locale.gameplay.menus.boxes.total_employees_cost + ": $" + (buildInfo.properties.employeeCost * buildInfo.employeesHided) +  " <i>($" + buildInfo.properties.employeeCost + " x" + buildInfo.employeesHided + ")</i>" + "\n");
                    info.Append(MainGame.locale.gameplay.menus.boxes.price + ": $" + (buildInfo.productPrice) + "\n");
                    info.Append(MainGame.locale.gameplay.menus.boxes.security + ": " + buildInfo.localSecurity + "\n\n");

                    info.Append("<b>" + MainGame.locale.gameplay.menus.build_mode.sales.ToUpper() + "</b>" + "\n");
                    info.Append(MainGame.locale.gameplay.menus.boxes.this_month + ": $" + buildInfo.SalesMonth + "\n");
                    info.Append("Total: $" + buildInfo.TotalSales + "\n");

                    GUI.Label(rectBoxesInfoContent, info.ToString(), GUI.skin.customStyles[1]);

                    // Firing is offered only if no firing is running, the build type allows it and
                    // at least one employee is hired. The shown fee is half the employee cost with
                    // integer division, so 45 gives 22.
                    if (!buildInfo.isFiring && buildInfo.properties.canFireEmployee && buildInfo.employeesHided > 0)
                    {
                        GUI.DrawTexture(rectBoxesInfoActionButtonFire, boxesInfoActionButton.texture);
                        string buttonStringEmployee = MainGame.locale.gameplay.menus.boxes.fire_employee + "\n" + MainGame.locale.gameplay.menus.general.cost + ": $" + (buildInfo.properties.employeeCost / 2).ToString();
                        if (GUI.Button(rectBoxesInfoActionButtonFire, buttonStringEmployee, GUI.skin.customStyles[3]))
                        {
                            // A click is ignored while any alert is queued. A successful fire
                            // closes the panel.
                            if(alerts.Count == 0)
                            {
                                buildInfo.fireEmployee();
                                _audioManager.playFx(AudioManager.FxType.clickButton);
                                boxStatusType = BoxStatus.none;
                            }
                        }
                    }
                    GUI.DrawTexture(rectBoxesInfoActionButtonDestroy, boxesInfoActionButton.texture);


                    // Destroy label shows half the build cost, as an integer. Pressing it only
                    // queues a confirmation, and destroyBuild runs when the player answers yes.
                    string buttonString = MainGame.locale.gameplay.menus.boxes.close_destroy + "\n" + "$" + (buildInfo.properties.cost / 2).ToString();
                    bool destroyClick = GUI.Button(rectBoxesInfoActionButtonDestroy, buttonString, GUI.skin.customStyles[3]);

                    if(destroyClick && alerts.Count == 0)
                    {
                        Alert confirm = new Alert(MainGame.locale.gameplay.general.alerts[4], 1);
                        confirm.clickedConfirm += buildInfo.destroyBuild;
                        addAlert(confirm);
                    }
                    GUI.EndGroup();
                break;

            case BoxStatus.infoall:

                    if (menuBarStatus != MenuBarStatusType.info)
                    {
                        boxStatusType = BoxStatus.none;
                        return;
                    }

                    GUI.BeginGroup(rectBoxesGroupTitle);
                    GUI.DrawTexture(rectBoxesGroupTextures, boxesInfoTitle.texture);
                    GUI.Label(rectBoxesTitleLabel, MainGame.locale.gameplay.menus.build_mode.info.ToUpper(), GUI.skin.customStyles[0]);

                    GUI.DrawTexture(rectBoxesClose, boxesClose.texture);
                    close = GUI.Button(rectBoxesClose, GUIContent.none);
                    if (close)
                    {
                        boxStatusType = BoxStatus.none;
                        GUI.EndGroup();
                        return;
                    }
                    GUI.EndGroup();
                    GUI.BeginGroup(rectBoxesGroup);
                    GUI.DrawTexture(rectBoxesGroupContent, boxesInfoBackgroundAll.texture);

                    StringBuilder infoAll = new StringBuilder();


                    infoAll.Append(MainGame.locale.gameplay.menus.build_mode.stores + ": " + _buildManager.buildStoreCompleted + "\n");
                    // Counts builds whose property id is one of four listed ids and reports the
                    // count as the tree total.
                    int trees = _buildManager.builds.FindAll(i => i.properties.id == 19 || i.properties.id == 20 || i.properties.id == 21 || i.properties.id == 27).Count;
                    infoAll.Append(MainGame.locale.gameplay.menus.boxes.trees + ": " + trees + "\n\n");

                    int wages = 0;

                    // Total wages are summed over every build as employee cost times hired
                    // employees.
                    for (int i = 0; i < _buildManager.builds.Count; i++)
                    {
                        int build_wages = _buildManager.builds[i].properties.employeeCost * _buildManager.builds[i].employeesHided;
                        wages += build_wages;
                    }

                    infoAll.Append(MainGame.locale.gameplay.menus.boxes.total_wages + wages + "\n");
                    infoAll.Append(MainGame.locale.gameplay.menus.boxes.total_tax + _buildManager.weekJuros + "\n");

                    GUI.Label(rectBoxesInfoContent, infoAll.ToString(), GUI.skin.customStyles[1]);
                    GUI.EndGroup();
                break;

            case BoxStatus.upgrade:

                    if (menuBarStatus != MenuBarStatusType.build_select)
                    {
                        boxStatusType = BoxStatus.none;
                        return;
                    }
                    // Same selection and type checks as the info panel, since upgrades exist only
                    // for stores and services.
                    Build buildUpgrade = _buildManager.buildSelected;
                    if ((buildUpgrade.buildType != Build.BuildTypeStyle.store && buildUpgrade.buildType != Build.BuildTypeStyle.service) || buildUpgrade == null)
                    {
                        boxStatusType = BoxStatus.none;
                        return;
                    }
                    GUI.BeginGroup(rectBoxesGroupTitle);
                    GUI.DrawTexture(rectBoxesGroupTextures, boxesUpgradeTitle.texture);
                    GUI.Label(rectBoxesTitleLabel, MainGame.locale.gameplay.menus.build_mode.upgrade.ToUpper(), GUI.skin.customStyles[0]);
                    
                    GUI.DrawTexture(rectBoxesClose, boxesClose.texture);
                    close = GUI.Button(rectBoxesClose, GUIContent.none);
                    if (close)
                    {
                        boxStatusType = BoxStatus.none;
                        GUI.EndGroup();
                        return;
                    }
                    GUI.EndGroup();
                    GUI.BeginGroup(rectBoxesGroup);
                    GUI.DrawTexture(rectBoxesGroupContent, boxesUpgradeBackground.texture);

                    int counterUpgrades = 0;

                    // The level array from getAll is read at index 2 for stock, 8 for employees, 7
                    // for security and 3 for price.
                    int[] currLevelStore = buildUpgrade.getAll();

                    // Rows are re-stacked on every draw. Each visible row moves the next one down
                    // by the button height plus 10.
                    rectBoxesUpgradeGroup.y = eH(10);

                    // Each row appears only when findResearch returns 1 for its research id. The
                    // stock row is also limited to stores.
                    if (_researchManager.findResearch(2) == 1 && buildUpgrade.buildType == Build.BuildTypeStyle.store)
                    {
                        GUI.BeginGroup(rectBoxesUpgradeGroup);

                        string labelUp = MainGame.locale.gameplay.menus.boxes.upgrades[0] + "\n";

                        // The stock upgrade is maxed once the level reaches the last entry of
                        // properties.stock.
                        if (currLevelStore[2] >= buildUpgrade.properties.stock.Length - 1)
                        {
                            labelUp += MainGame.locale.gameplay.menus.boxes.max_upgrade;
                        }
                        else
                        {
                            // Label reads current plus gain, e.g. maxStock 50 with a next tier of
                            // 80 gives "50+30". The price is 1000 times (level + 1), so level 2
                            // costs $3000.
                            labelUp += buildUpgrade.maxStock + "+" + (buildUpgrade.properties.stock[currLevelStore[2] + 1] - buildUpgrade.maxStock);
                            if (!buildUpgrade.upgradingStock)
                            {
                                GUI.DrawTexture(rectBoxesUpgradeButton, boxesUpgradeButton.texture);
                               if ( GUI.Button(rectBoxesUpgradeButton, MainGame.locale.gameplay.menus.build_mode.upgrade + "\n" + "$" + (1000 * (currLevelStore[2] + 1)), GUI.skin.customStyles[3]))
                               {
                                   // Too little money only posts a chat warning. Otherwise
                                   // upgradeAttributes is asked for the stock upgrade.
                                   if(!checkCanConstruct(1000 * (currLevelStore[2] + 1)))
                                   {
                                       addChatWarning(MainGame.locale.gameplay.general.chats[10], 4);
                                   }
                                   else
                                   {
                                       buildUpgrade.upgradeAttributes(Build.upgradeType.stock);
                                   }

                               }
                            }
                            else
                            {
                                // While an upgrade of this kind runs, a label replaces the button
                                // so it cannot be bought twice.
                                GUI.Label(rectBoxesUpgradeButton, MainGame.locale.gameplay.menus.build_mode.upgrading, GUI.skin.customStyles[3]);
                            }
                        }

                        GUI.Label(rectBoxesUpgradeAbout, labelUp, GUI.skin.customStyles[4]);
                        GUI.EndGroup();
                        rectBoxesUpgradeGroup.y += eH(10) + rectBoxesUpgradeButton.height;
                        counterUpgrades++;
                    }

                    if (_researchManager.findResearch(4) == 1)
                    {
                        GUI.BeginGroup(rectBoxesUpgradeGroup);
                        string labelUp = MainGame.locale.gameplay.menus.boxes.upgrades[1] + "\n";

                        // Employee upgrades cap at the last entry of properties.employees. Label
                        // and price follow the stock row's pattern.
                        if (currLevelStore[8] >= buildUpgrade.properties.employees.Length - 1)
                        {
                            labelUp += MainGame.locale.gameplay.menus.boxes.max_upgrade;
                        }
                        else
                        {
                            labelUp += buildUpgrade.maxEmployees + "+" + (buildUpgrade.properties.employees[currLevelStore[8] + 1] - buildUpgrade.maxEmployees);
                            if (!buildUpgrade.upgradingEmployee)
                            {
                                GUI.DrawTexture(rectBoxesUpgradeButton, boxesUpgradeButton.texture);
                                if (GUI.Button(rectBoxesUpgradeButton, MainGame.locale.gameplay.menus.build_mode.upgrade + "\n" + "$" + (1000 * (currLevelStore[8] + 1)), GUI.skin.customStyles[3]))
                                {
                                    if (!checkCanConstruct(1000 * (currLevelStore[8] + 1)))
                                    {
                                        addChatWarning(MainGame.locale.gameplay.general.chats[10], 4);
                                    }
                                    else
                                    {
                                        buildUpgrade.upgradeAttributes(Build.upgradeType.employee);
                                    }
                                        
                                }
                            }
                            else
                            {
                                GUI.Label(rectBoxesUpgradeButton, MainGame.locale.gameplay.menus.build_mode.upgrading, GUI.skin.customStyles[3]);
                            }

                        }

                        GUI.Label(rectBoxesUpgradeAbout, labelUp, GUI.skin.customStyles[4]);
                        GUI.EndGroup();
                        rectBoxesUpgradeGroup.y += eH(10) + rectBoxesUpgradeButton.height;
                        counterUpgrades++;
                    }


                    if (_researchManager.findResearch(1) == 1)
                    {
                        GUI.BeginGroup(rectBoxesUpgradeGroup);
                        string labelUp = MainGame.locale.gameplay.menus.boxes.upgrades[2] + "\n";

                        // Security has a fixed cap of level 3. The label shows the current level
                        // "+1", e.g. "2+1".
                        if (currLevelStore[7] >= 3)
                        {
                            labelUp += MainGame.locale.gameplay.menus.boxes.max_upgrade;
                        }
                        else
                        {
                            labelUp += currLevelStore[7] + "+" + 1;
                            if (!buildUpgrade.upgradingSecurity)
                            {
                                GUI.DrawTexture(rectBoxesUpgradeButton, boxesUpgradeButton.texture);
                                if (GUI.Button(rectBoxesUpgradeButton, MainGame.locale.gameplay.menus.build_mode.upgrade + "\n" + "$" + (1000 * (currLevelStore[7] + 1)), GUI.skin.customStyles[3]))
                                {

                                    if (!checkCanConstruct(1000 * (currLevelStore[7] + 1)))
                                    {
                                        addChatWarning(MainGame.locale.gameplay.general.chats[10], 4);
                                    }
                                    else
                                    {
                                        buildUpgrade.upgradeAttributes(Build.upgradeType.security);
                                    }
                                }
                            }
                            else
                            {
                                GUI.Label(rectBoxesUpgradeButton, MainGame.locale.gameplay.menus.build_mode.upgrading, GUI.skin.customStyles[3]);
                            }

                        }

                        GUI.Label(rectBoxesUpgradeAbout, labelUp, GUI.skin.customStyles[4]);
                        GUI.EndGroup();
                        rectBoxesUpgradeGroup.y += eH(10) + rectBoxesUpgradeButton.height;
                        counterUpgrades++;
                    }

                    if (_researchManager.findResearch(3) == 1)
                    {

                        GUI.BeginGroup(rectBoxesUpgradeGroup);
                        string labelUp = MainGame.locale.gameplay.menus.boxes.upgrades[3] + "\n";

                        if (currLevelStore[3] >= buildUpgrade.properties.prices.Length - 1)
                        {
                            labelUp += MainGame.locale.gameplay.menus.boxes.max_upgrade;
                        }
                        else
                        {
                            // Price row shows the current price plus the step to the next tier,
                            // e.g. 20 with a next tier of 25 gives "20+ $5".
                            labelUp += buildUpgrade.productPrice + "+ $" + (buildUpgrade.properties.prices[currLevelStore[3] + 1] - buildUpgrade.productPrice);
                            if (!buildUpgrade.upgradingPrice)
                            {
                                GUI.DrawTexture(rectBoxesUpgradeButton, boxesUpgradeButton.texture);
                                if (GUI.Button(rectBoxesUpgradeButton, MainGame.locale.gameplay.menus.build_mode.upgrade + "\n" + "$" + (1000 * (currLevelStore[3] + 1)), GUI.skin.customStyles[3]))
                                {

                                    if (!checkCanConstruct(1000 * (currLevelStore[3] + 1)))
                                    {
                                        addChatWarning(MainGame.locale.gameplay.general.chats[10], 4);
                                    }
                                    else
                                    {
                                        buildUpgrade.upgradeAttributes(Build.upgradeType.price);
                                    }
                                }
                            }
                            else
                            {
                                GUI.Label(rectBoxesUpgradeButton, MainGame.locale.gameplay.menus.build_mode.upgrading, GUI.skin.customStyles[3]);
                            }

                        }

                        GUI.Label(rectBoxesUpgradeAbout, labelUp, GUI.skin.customStyles[4]);
                        GUI.EndGroup();
                        rectBoxesUpgradeGroup.y += eH(10) + rectBoxesUpgradeButton.height;
                        counterUpgrades++;
                    }

                    // No unlocked row means the demo notice for demo builds, or the locked message
                    // otherwise.
                    if (counterUpgrades == 0)
                    {
                        if(_gameManager.buildType == GameManager.BuildStyleType.demo)
                            GUI.Label(rectBoxesInfoContent, MainGame.locale.gameplay.menus.boxes.demo_version, GUI.skin.customStyles[2]);
                        else
                            GUI.Label(rectBoxesInfoContent, MainGame.locale.gameplay.menus.boxes.upgrade_locked, GUI.skin.customStyles[2]);
                    }

                    GUI.EndGroup();

                break;
            case BoxStatus.research: // PESQUISA

                    if (menuBarStatus != MenuBarStatusType.info)
                    {
                        boxStatusType = BoxStatus.none;
                        return;
                    }
                    GUI.BeginGroup(rectBoxesGroupTitle);
                    GUI.DrawTexture(rectBoxesGroupTextures, boxesInfoTitle.texture);
                    GUI.Label(rectBoxesTitleLabel, MainGame.locale.gameplay.menus.boxes.research.ToUpper(), GUI.skin.customStyles[0]);
                    GUI.DrawTexture(rectBoxesClose, boxesClose.texture);
                    close = GUI.Button(rectBoxesClose, GUIContent.none);
                    if (close)
                    {
                        boxStatusType = BoxStatus.none;
                        GUI.EndGroup();
                        return;
                    }
                    GUI.EndGroup();
                    GUI.BeginGroup(rectBoxesGroup);
                    GUI.DrawTexture(rectBoxesGroupContent, boxesResearchBackground.texture);
                    // An empty research catalogue shows the demo notice instead of a list.
                    if (_researchManager.precreated.Count > 0)
                    {
                        GUI.skin = researchSkin;
                        // The group is sized for every catalogue entry even though some are
                        // skipped. Visible rows are packed from the top.
                        rectBoxesResearchGroup.height = (rectBoxesResearchItem.height + eH(10)) * _researchManager.precreated.Count;
                        GUI.BeginGroup(rectBoxesResearchGroup);
                        int counterResearch = 0;
                        for (int i = 0; i < _researchManager.precreated.Count; i++)
                        {

                            // An entry is listed when it needs no builds, or when the player owns
                            // at least buildQtd builds.
                            if (!_researchManager.precreated[i].needBuilds || (_researchManager.precreated[i].needBuilds && _buildManager.builds.Count >= _researchManager.precreated[i].buildQtd))
                            {

                                // Status 0 draws a buyable card and 2 draws a progress line. Any
                                // other status, including 1 as used for unlocked upgrades above,
                                // lists nothing.
                                int resultResearch = _researchManager.findResearch(_researchManager.precreated[i].id);

                                if (resultResearch == 0)
                                {
                                    // Visible cards are placed by counterResearch, not by i, so
                                    // skipped entries leave no gaps.
                                    rectBoxesResearchItem.y = (rectBoxesResearchItem.height + eH(10)) * counterResearch;
                                    GUI.BeginGroup(rectBoxesResearchItem);
                                    GUI.DrawTexture(rectBoxesResearchItemTexture, backgroundResearch.texture);
                                    GUI.DrawTexture(rectBoxesResearchIcon, _researchManager.precreated[i].icon);
                                    GUI.Label(rectBoxesResearchTitle, MainGame.locale.gameplay.general.researches[_researchManager.precreated[i].id], GUI.skin.customStyles[1]);
                                    GUI.Label(rectBoxesReserachCost, MainGame.locale.gameplay.menus.general.cost + ": $" + _researchManager.precreated[i].cost.ToString(), GUI.skin.customStyles[2]);
                                    GUI.EndGroup();

                                    // Invisible button over the whole card, placed after the card
                                    // group closes so it uses list coordinates.
                                    bool buttonClick = GUI.Button(rectBoxesResearchItem, GUIContent.none);

                                    // Too little money posts a chat warning. Otherwise
                                    // startResearch receives the catalogue entry.
                                    if (buttonClick && checkCanConstruct(_researchManager.precreated[i].cost))
                                    {
                                        _researchManager.startResearch(_researchManager.precreated[i]);
                                    }
                                    else if (buttonClick && !checkCanConstruct(_researchManager.precreated[i].cost))
                                    {
                                        addChatWarning(MainGame.locale.gameplay.general.chats[11], 4);
                                    }
                                    counterResearch++;
                                }
                                else if (resultResearch == 2)
                                {
                                    rectBoxesResearchItem.y = (rectBoxesResearchItem.height + eH(10)) * counterResearch;
                                    var researchResult = _researchManager.progress.Find(u => u.id == _researchManager.precreated[i].id);


                                    if (researchResult != null)
                                    {
                                        // Percent of elapsed time. Started at 100 s, lasting 200 s
                                        // and now at 150 s gives 25%. The line is shown only if a
                                        // progress record with the same id exists.
                                        int porcentPass = Mathf.RoundToInt((Time.time - researchResult.timeStarted) / researchResult.timeToComplete * 100);
                                        GUI.Label(rectBoxesResearchItem, MainGame.locale.gameplay.general.researches[_researchManager.precreated[i].id] + "\n" + MainGame.locale.gameplay.menus.boxes.researching + ": " + porcentPass.ToString() + "%", GUI.skin.customStyles[1]);
                                        counterResearch++;
                                    }
                                }
                            }
                        }
                        GUI.EndGroup();
                        // Nothing listed means every entry was filtered out, so the unavailable
                        // text shows.
                        if (counterResearch == 0)
                        {
                            GUI.Label(rectBoxesInfoContent, MainGame.locale.gameplay.menus.boxes.research_unavailable, GUI.skin.customStyles[4]);
                        }
                    }
                    else
                    {
                        GUI.Label(rectBoxesInfoContent, MainGame.locale.gameplay.menus.boxes.demo_version, GUI.skin.customStyles[4]);
                    }

                    GUI.EndGroup();
                break;
            case BoxStatus.bank: // EMPRESTIMO
                    if (menuBarStatus != MenuBarStatusType.info)
                    {
                        boxStatusType = BoxStatus.none;
                        return;
                    }

                    GUI.BeginGroup(rectBoxesGroupTitle);
                    GUI.DrawTexture(rectBoxesGroupTextures, boxesBankTitle.texture);
                    GUI.Label(rectBoxesTitleLabel, MainGame.locale.gameplay.menus.boxes.bank.ToUpper(), GUI.skin.customStyles[0]);
                    GUI.DrawTexture(rectBoxesClose, boxesClose.texture);
                    close = GUI.Button(rectBoxesClose, GUIContent.none);
                    if (close)
                    {
                        boxStatusType = BoxStatus.none;
                        GUI.EndGroup();
                        return;
                    }
                    GUI.EndGroup();
                    GUI.BeginGroup(rectBoxesGroup);
                    GUI.DrawTexture(rectBoxesGroupContent, boxesInfoBackground.texture);
                    GUI.skin = researchSkin;
                    // Loan offers are listed only while no loan is in effect. Otherwise the
                    // running loan is described.
                    if (_researchManager.lendingOptions.Length > 0 && !_researchManager.lendingCollected)
                    {
                        rectBoxesResearchGroup.height = (rectBoxesResearchItem.height + eH(10)) * _researchManager.lendingOptions.Length;
                        GUI.BeginGroup(rectBoxesResearchGroup);
                        int counterResearch = 0;
                        for (int i = 0; i < _researchManager.lendingOptions.Length; i++)
                        {
                            // Options larger than the player's creditsBank are hidden.
                            if (_buildManager.creditsBank >= _researchManager.lendingOptions[i])
                            {
                                rectBoxesResearchItem.y = (rectBoxesResearchItem.height + eH(10)) * counterResearch;

                                GUI.BeginGroup(rectBoxesResearchItem);
                                GUI.DrawTexture(rectBoxesResearchItemTexture, bankButtonTexture.texture);
                                GUI.Label(rectBoxesResearchTitle, "$" + _researchManager.lendingOptions[i].ToString(), GUI.skin.customStyles[3]);
                                GUI.EndGroup();
                                bool buttonClick = GUI.Button(rectBoxesResearchItem, GUIContent.none);
                                if (buttonClick && alerts.Count == 0)
                                {
                                    // simulateLending fills lendingMonthPay and lendingDayPay,
                                    // which the confirmation text reads next, so it must run
                                    // before the placeholders are replaced.
                                    _researchManager.simulateLending(i);
                                    var sb = new StringBuilder(MainGame.locale.gameplay.general.alerts[6]);
                                    sb.Replace("{valor}", _researchManager.lendingOptions[i].ToString());
                                    sb.Replace("{mes}", _researchManager.lendingMonthPay.ToString());
                                    sb.Replace("{dia}", _researchManager.lendingDayPay.ToString());

                                    // If the payment month is 1 and it is not January now, the
                                    // payment falls next year. For example, month 8 of year 3
                                    // shows year 4.
                                    if (TimerManager.month != 1 && _researchManager.lendingMonthPay == 1)
                                    {
                                        sb.Replace("{ano}", (TimerManager.year + 1).ToString());
                                    }
                                    else
                                    {

                                        sb.Replace("{ano}", TimerManager.year.ToString());
                                    }

                                    Alert confirm = new Alert(sb.ToString(),1);
                                    
                                    // The loan is contracted only when the player confirms the
                                    // alert.
                                    confirm.clickedConfirm += _researchManager.contractLending;

                                    addAlert(confirm);
                                }

                                counterResearch++;
                            }
                        }
                        GUI.EndGroup();
                        if (counterResearch == 0)
                        {
                            GUI.Label(rectBoxesInfoContent, MainGame.locale.gameplay.menus.boxes.lending_unavailable, GUI.skin.customStyles[4]);
                        }
                    }
                    else if (_researchManager.lendingCollected)
                    {

                        var sb = new StringBuilder(MainGame.locale.gameplay.menus.boxes.lending_inprogress);
                        sb.Replace("{valor}", _researchManager.lendingValue.ToString());
                        sb.Replace("{mes}", _researchManager.lendingMonthPay.ToString());
                        sb.Replace("{dia}", _researchManager.lendingDayPay.ToString());
                        // The in-progress template uses {n} as a line break.
                        sb.Replace("{n}", "\n");

                        if (TimerManager.month != 1 && _researchManager.lendingMonthPay == 1)
                        {
                            sb.Replace("{ano}", (TimerManager.year + 1).ToString());
                        }
                        else
                        {

                            sb.Replace("{ano}", TimerManager.year.ToString());
                        }
                        GUI.Label(rectBoxesInfoContent, sb.ToString(), GUI.skin.customStyles[4]);

                    }
                    else if (_gameManager.buildType == GameManager.BuildStyleType.demo)
                    {
                        GUI.Label(rectBoxesInfoContent, MainGame.locale.gameplay.menus.boxes.demo_version, GUI.skin.customStyles[4]);
                    }
                    GUI.EndGroup();
                break;
            default:break;

        }



    }
	
	private void OnGUIIcons()
	{
		GUI.skin = alertSkin;

        // People still entering a build show no interest icon.
        if (_buildManager.peopleSelected != null && !_buildManager.peopleSelected.entering)
        {
            // World position is projected to the screen and y is flipped into GUI space.
            Vector3 posPerson = Camera.main.WorldToScreenPoint(_buildManager.peopleSelected.thisTransform.position);
            posPerson.y = Screen.height - posPerson.y;
            rectIconPersonTouch.x = posPerson.x - rectIconPersonTouch.width / 2;
            // Icon centred horizontally over the person, 40 units above them.
            rectIconPersonTouch.y = posPerson.y - rectIconPersonTouch.height - eH(40);

            // Drawn only when the person's point is on screen and not under the bar or the timer
            // box.
            if (rectAlertbackgroundGeral.Contains(posPerson) && !rectMenuBarGroup.Contains(posPerson) && !rectTimerBoxGroup.Contains(posPerson))
            {
                switch (_buildManager.peopleSelected.interesting)
                {
                    case Build.BuildCategory.food:
                        GUI.DrawTexture(rectIconPersonTouch, icoInterestFood.texture);
                        break;
                    case Build.BuildCategory.eletronics:
                        GUI.DrawTexture(rectIconPersonTouch, icoInterestEle.texture);
                        break;
                    case Build.BuildCategory.clothing:
                        GUI.DrawTexture(rectIconPersonTouch, icoInterestCloth.texture);
                        break;
                    case Build.BuildCategory.entertainment:
                        GUI.DrawTexture(rectIconPersonTouch, icoInterestEntre.texture);
                        break;
                    case Build.BuildCategory.drink:
                        GUI.DrawTexture(rectIconPersonTouch, icoInterestDrink.texture);
                        break;
                    case Build.BuildCategory.perfume:
                        GUI.DrawTexture(rectIconPersonTouch, icoInterestPerfume.texture);
                        break;
                }
            }
        }


        // Builds under construction get a balloon. Clicking it selects the build.
        if (_contructManager.in_construction.Count > 0)
        {
            for (int i = 0; i < _contructManager.in_construction.Count; i++)
            {
                Vector3 posAlert = Camera.main.WorldToScreenPoint(_contructManager.in_construction[i].properties.topIconPosition.position);
                posAlert.y = Screen.height - posAlert.y;
                rectIconDefault.x = posAlert.x - rectIconDefault.width / 2;
                // Balloon's bottom edge sits at the build's top icon anchor, centred horizontally.
                rectIconDefault.y = posAlert.y - rectIconDefault.height;
                if (!rectMenuBarGroup.Contains(posAlert) && !rectTimerBoxGroup.Contains(posAlert))
                {
                    GUI.DrawTexture(rectIconDefault, ballonIconBuilding.texture);
                    if (GUI.Button(rectIconDefault, GUIContent.none))
                    {
                        _buildManager.selectTheBuild(_contructManager.in_construction[i]);
                    }
                }
            }
        }


        if (_contructManager.in_investigation.Count > 0)
        {

            for (int i = 0; i < _contructManager.in_investigation.Count; i++)
            {
                Vector3 posAlert = Camera.main.WorldToScreenPoint(_contructManager.in_investigation[i].properties.topIconPosition.position);
                posAlert.y = Screen.height - posAlert.y;
                rectIconDefault.x = posAlert.x - rectIconDefault.width / 2;
                rectIconDefault.y = posAlert.y - rectIconDefault.height;
                if (!rectMenuBarGroup.Contains(posAlert) && !rectTimerBoxGroup.Contains(posAlert))
                {
                    GUI.DrawTexture(rectIconDefault, ballonIconInvestigation.texture);
                    if (GUI.Button(rectIconDefault, GUIContent.none))
                    {
                        _buildManager.selectTheBuild(_contructManager.in_investigation[i]);
                    }
                }
            }
        }

        if (_contructManager.having_trouble.Count > 0)
        {

            for (int i = 0; i < _contructManager.having_trouble.Count; i++)
            {

                // Trouble balloons are only for ready builds, so builds still preparing are
                // skipped.
                if (_contructManager.having_trouble[i].buildStatus != Build.BuildStatusType.ready)
                {
                    continue;
                }

                int trouble = _contructManager.having_trouble[i].haveTrouble;

                Vector3 posAlert = Camera.main.WorldToScreenPoint(_contructManager.having_trouble[i].properties.topIconPosition.position);

                posAlert.y = Screen.height - posAlert.y;
                rectIconDefault.x = posAlert.x - rectIconDefault.width / 2;
                rectIconDefault.y = posAlert.y - rectIconDefault.height;

                if (!rectMenuBarGroup.Contains(posAlert) && !rectTimerBoxGroup.Contains(posAlert))
                {
                    bool clickable = false;

                    // Code 3 shows the hire balloon unless hiring is already running, 2 shows
                    // reform, and 1 shows restock unless restocking is running.
                    if (trouble == 3 && !_contructManager.having_trouble[i].isHiring)
                    {
                        clickable = true;
                        GUI.DrawTexture(rectIconDefault,ballonIconTroubleHire.texture);
                    }
                    else if (trouble == 2)
                    {
                        clickable = true;
                        GUI.DrawTexture(rectIconDefault, ballonIconTroubleReform.texture);
                    }
                    else if (trouble == 1 && !_contructManager.having_trouble[i].isRestocking)
                    {
                        clickable = true;
                        GUI.DrawTexture(rectIconDefault, ballonIconTrouble.texture);
                    }


                    // The invisible button is placed for every troubled build on screen, but only
                    // a shown balloon lets a click select the build.
                    if (GUI.Button(rectIconDefault, GUIContent.none) && clickable)
                    {
                        _buildManager.selectTheBuild(_contructManager.having_trouble[i]);
                    }
                }
            }
        }

        if (_contructManager.have_money.Count > 0)
        {

            for (int i = 0; i < _contructManager.have_money.Count; i++)
            {
                // Money balloons only for ready builds. Clicking selects the build so its vault
                // can be collected.
                if (_contructManager.have_money[i].buildStatus != Build.BuildStatusType.ready)
                {
                    continue;
                }

                Vector3 posAlert = Camera.main.WorldToScreenPoint(_contructManager.have_money[i].properties.topIconPosition.position);

                posAlert.y = Screen.height - posAlert.y;
                rectIconDefault.x = posAlert.x - rectIconDefault.width / 2;
                rectIconDefault.y = posAlert.y - rectIconDefault.height;

                if (!rectMenuBarGroup.Contains(posAlert) && !rectTimerBoxGroup.Contains(posAlert))
                {
                    GUI.DrawTexture(rectIconDefault, ballonIconMoney.texture);
                    if (GUI.Button(rectIconDefault, GUIContent.none))
                    {
                        _buildManager.selectTheBuild(_contructManager.have_money[i]);
                    }
                }
            }
        }
	}
	
	private void OnGUIChat()
	{
        if (chats.Count > 0)
        {
            GUI.skin = menuChatSkin;
            GUI.BeginGroup(rectChatGroup);
            GUI.DrawTexture(rectChatTexture, menuChatbackground.texture);
            // GUILayout stacks the lines from the group's top-left, so the newest line is at the
            // bottom.
            for (int i = 0; i < chats.Count; i++)
            {
                if (chats[i].important > 0)
                {
                    // For example, addChatWarning(text, 4) renders with customStyles[3].
                    GUILayout.Label(chats[i].message, GUI.skin.customStyles[chats[i].important - 1]);
                }
                else
                {
                    GUILayout.Label(chats[i].message);
                }
            }
            GUI.EndGroup();
        }

        if (miniLogs.Count > 0)
        {
            GUI.skin = logSkin;
            GUI.BeginGroup(rectChatGroupMinilog);
            // Tint by importance: 0 and 1 choose a background, other values draw no tint.
            switch (miniLogs[0].important)
            {
                case 0:
                    GUI.DrawTexture(rectChatTexture, minilogBakcgroundFire.texture);
                    break;
                case 1:
                    GUI.DrawTexture(rectChatTexture, minilogBackgroundTrief.texture);
                    break;
            }

            // The chat background is drawn over the tint, then the head message's text.
            GUI.DrawTexture(rectChatTexture, menuChatbackground.texture);
            GUI.Label(rectChatLabel, miniLogs[0].message);
            GUI.EndGroup();
        }
	}
	
	public void addChatWarning(string chat , int important)
	{
        // Keeps the chat to three lines. A fourth message drops the oldest.
        if (chats.Count >= 3)
        {
            chats.RemoveAt(0);
        }

        chats.Add(new ChatMessage(chat, important));
	}

    public void addMinilogMessage(string chat, int important)
    {
        miniLogs.Add(new ChatMessage(chat, important));
        // The timer and sound start only when idle. A message added while another shows waits in
        // the queue until Update rotates to it.
        if (minilogStarted == 0)
        {
            _audioManager.playFx(AudioManager.FxType.warning2);
            minilogStarted = Time.time;
        }   
    }
	
	private void OnGUITimerBox()
	{
		
		GUI.skin = timerBoxSkin;
		GUI.BeginGroup(rectTimerBoxGroup);
		
		GUI.DrawTexture(rectTimerBoxBackground,timerBoxBackgroundTexture.texture);
		
		
		// Positive money uses customStyles[3]. Zero or negative uses customStyles[7].
		if(MainGame.globalMoney > 0)
		GUI.Label(rectTimerBoxMoneyLabel, globalMoneySymbol + MainGame.globalMoney, GUI.skin.customStyles[3]);
		else
		GUI.Label(rectTimerBoxMoneyLabel, globalMoneySymbol + MainGame.globalMoney, GUI.skin.customStyles[7]);
		
		
		string showDay = TimerManager.day.ToString();
		// Single-digit days are zero-padded, so 7 shows as "07".
		if(showDay.Length < 2)
			showDay = "0" + showDay;
		
		GUI.Label(rectTimerBoxDayLabel, showDay, GUI.skin.customStyles[4]);
		
		GUI.Label(rectTimerBoxYearLabel, TimerManager.year.ToString(), GUI.skin.customStyles[0]);
		
		// TimerManager.month is 1-based, so month 1 reads months[0].
		GUI.Label(rectTimerBoxMonthLabel, MainGame.locale.gameplay.general.months[TimerManager.month-1].ToUpper(), GUI.skin.customStyles[2]);
		
		string showTime = TimerManager.hour.ToString();
		// Hours are padded and suffixed, so 9 shows as "09h" and 14 as "14h".
		if(showTime.Length < 2)
			showTime = "0" + showTime + "h";
		else
			showTime = showTime + "h";
		
		// weekday is also 1-based into the locale weekday array.
		GUI.Label(rectTimerBoxWeekLabel, MainGame.locale.gameplay.general.weekday[TimerManager.weekday - 1], GUI.skin.customStyles[6]);
		GUI.Label(rectTimerBoxHourLabel, showTime, GUI.skin.customStyles[5]);
		
		if(TimerManager.hour >= 6 && TimerManager.hour <= 18)
			GUI.DrawTexture(rectTimerBoxSymbol,timerBoxSunTexture.texture);
		else
			GUI.DrawTexture(rectTimerBoxSymbol,timerBuxMoonTexture.texture);
			
		GUI.EndGroup();
	}
	
	private void OnGUIMenuBar()
	{
		/*MENU BAR GROUP*/
		GUI.skin = menuBarSkin;	
		GUI.BeginGroup(rectMenuBarGroup);
			GUI.DrawTexture(rectMenuBarBackground, menuBarBackgroundTexture.texture);
			
			// Every bar button goes through setMenuBarStatus even when already in that mode, so
			// pressing Build again resets scrolling and cancels placement.
			if(GUI.Button(rectMenuBarBuildButton, string.Empty, GUI.skin.customStyles[0]))
				setMenuBarStatus(MenuBarStatusType.build_mode);
			
			GUI.Label(rectMenuBarBuildLabel, MainGame.locale.gameplay.menus.general.build);
			
			if(GUI.Button(rectMenuBarInfoButton, string.Empty, GUI.skin.customStyles[1]))
				setMenuBarStatus(MenuBarStatusType.info);
			
			GUI.Label(rectMenuBarInfoLabel, MainGame.locale.gameplay.menus.general.info);
			
			if(GUI.Button(rectMenuBarSettingButton, string.Empty, GUI.skin.customStyles[2]))
				setMenuBarStatus(MenuBarStatusType.settings);
			
			GUI.Label(rectMenuBarSettingLabel, MainGame.locale.gameplay.menus.general.setting);
			
			GUI.DrawTexture(rectMenuBarLine, menuBarLineTexture.texture);
			
			
				
			// Draws the area right of the separator for the current mode.
			switch(menuBarStatus)
			{
                case MenuBarStatusType.build_mode:
                    OnGUIMenuBuildSelect();
                    break;
                case MenuBarStatusType.build_to_construct:
					OnGUIMenuBuildSelecting();
					break;
                case MenuBarStatusType.build_select:
					OnGUIBuildSelectShow();
					break;
                case MenuBarStatusType.info:
					OnGUIInfoSelect();
					break;
                case MenuBarStatusType.settings:
                    onGUISettings();
                    break;
				default:
					// With no mode chosen, the area shows the empty placeholder.
					GUI.Label(rectEmptyAllTypes, MainGame.locale.gameplay.menus.boxes.empty, GUI.skin.customStyles[3]);
					break;
			}
			
		GUI.EndGroup();
	}

    private void onGUISettings()
    {
        GUI.skin = researchSkin;

        GUI.BeginGroup(rectGroupInfoArea);
        // The help button is hidden while the tutorial is open.
        if (boxStatusType != BoxStatus.tutorial)
        {
            GUI.BeginGroup(rectMissionsButton);
            GUI.DrawTexture(rectResearchButtonTexture, settingsHelp.texture);
            bool helpClick = GUI.Button(rectResearchButtonTexture, GUIContent.none);
            if (helpClick)
            {
                boxStatusType = BoxStatus.tutorial;
                keyToTutorial = 0;
                _audioManager.playFx(AudioManager.FxType.clickButton);
            }
            GUI.Label(rectResearchButtonLabel, MainGame.locale.gameplay.menus.boxes.help, GUI.skin.customStyles[0]);
            GUI.EndGroup();
        }

        // Demo builds get a buy button that opens an external store page. Full builds get a save
        // button instead.
        if (_gameManager.buildType == GameManager.BuildStyleType.demo)
        {
            GUI.BeginGroup(rectResearchButton);
            GUI.DrawTexture(rectResearchButtonTexture, settingsBuy.texture);
            bool buyClick = GUI.Button(rectResearchButtonTexture, GUIContent.none);

            if (buyClick)
            {
                _audioManager.playFx(AudioManager.FxType.clickButton);
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenderix.commanager");
            }
            GUI.Label(rectResearchButtonLabel, MainGame.locale.mainmenu.general.full_version, GUI.skin.customStyles[0]);
            GUI.EndGroup();
        }
        else
        {
            // The save button is hidden while GameManager reports a save in progress.
            if (!_gameManager.isSaving())
            {
                GUI.BeginGroup(rectResearchButton);
                GUI.DrawTexture(rectResearchButtonTexture, settingsSave.texture);
                bool saveClick = GUI.Button(rectResearchButtonTexture, GUIContent.none);

                if (saveClick)
                {
                    _audioManager.playFx(AudioManager.FxType.clickButton);
                    _gameManager.saveCall();
                }
                GUI.Label(rectResearchButtonLabel, MainGame.locale.mainmenu.general.save, GUI.skin.customStyles[0]);
                GUI.EndGroup();
            }
        }

        GUI.BeginGroup(rectSettingsExit);
        GUI.DrawTexture(rectResearchButtonTexture, settingsExit.texture);
        bool exit = GUI.Button(rectResearchButtonTexture, GUIContent.none);

        // Exiting goes through a confirmation alert, created only when no alert is already queued.
        if (exit && alerts.Count < 1)
        {
            Alert a = new Alert(MainGame.locale.gameplay.general.alerts[12], 1);
            a.clickedConfirm += ExitToTheGame;
            addAlert(a);
            _audioManager.playFx(AudioManager.FxType.clickButton);
        }
        GUI.Label(rectResearchButtonLabel, MainGame.locale.gameplay.menus.boxes.exit_menu, GUI.skin.customStyles[0]);
        GUI.EndGroup();

        GUI.EndGroup();
    }

    private void ExitToTheGame()
    {
        // The flag keeps repeated confirmations from starting a second exit.
        if (!exiting) { exiting = true;
            StopAllCoroutines(); StartCoroutine("StartExiting"); }
    }

    IEnumerator StartExiting()
    {
        // Waits for the end of the current frame, then removes all SsxActivity listeners and loads
        // scene index 2.
        yield return new WaitForEndOfFrame();
        SsxActivity.removeAllListeners();
        Application.LoadLevel(2);
    }

    private void OnGUIMenuBuildSelect()
    {
        GUI.skin = menuBuildModeSkin;

        // Stays empty if the category matches no case, so the strip then draws no slots.
        Build[] show = new Build[0];

        string[] showStores;

        // Slot names are looked up in this one list by property id for every category.
        showStores = MainGame.locale.gameplay.general.builds.stores;

        switch (buildTypeStyleSelected)
        {
            case buildTypeSelected.stores:
                GUI.DrawTexture(rectMenuBuildModeStores, menuBuildModeButtonActiveTexture.texture);
                GUI.DrawTexture(rectMenuBuildModeEnv, menuBuildModeButtonTexture.texture);
                GUI.DrawTexture(rectMenuBuildModeServices, menuBuildModeButtonTexture.texture);
                show = _contructManager.stores;
                break;
            case buildTypeSelected.environment:
                GUI.DrawTexture(rectMenuBuildModeStores, menuBuildModeButtonTexture.texture);
                GUI.DrawTexture(rectMenuBuildModeEnv, menuBuildModeButtonActiveTexture.texture);
                GUI.DrawTexture(rectMenuBuildModeServices, menuBuildModeButtonTexture.texture);
                show = _contructManager.environment;
                break;
            case buildTypeSelected.services:
                GUI.DrawTexture(rectMenuBuildModeStores, menuBuildModeButtonTexture.texture);
                GUI.DrawTexture(rectMenuBuildModeEnv, menuBuildModeButtonTexture.texture);
                GUI.DrawTexture(rectMenuBuildModeServices, menuBuildModeButtonActiveTexture.texture);
                show = _contructManager.services;
                break;
        }

        GUI.Label(rectMenuBuildModeStores, MainGame.locale.gameplay.menus.build_mode.stores);
        GUI.Label(rectMenuBuildModeEnv, MainGame.locale.gameplay.menus.build_mode.environment);
        GUI.Label(rectMenuBuildModeServices, MainGame.locale.gameplay.menus.build_mode.services);

        // A tab click switches category and scrolls back to the start. The else-if chain handles
        // at most one tab per event.
        if (GUI.Button(rectMenuBuildModeStores, GUIContent.none))
        {
            buildTypeStyleSelected = buildTypeSelected.stores;
            rectMenuBuildModeScroll.x = 0;
        }
        else if (GUI.Button(rectMenuBuildModeEnv, GUIContent.none))
        {
            buildTypeStyleSelected = buildTypeSelected.environment;
            rectMenuBuildModeScroll.x = 0;
        }
        else if (GUI.Button(rectMenuBuildModeServices, GUIContent.none))
        {
            buildTypeStyleSelected = buildTypeSelected.services;
            rectMenuBuildModeScroll.x = 0;
        }

        GUI.DrawTexture(rectMenuBuildModeLeft, menuBuildModeLeftTexture.texture);
        // Arrow presses are stored and applied after the scroll groups close.
        leftButton = GUI.Button(rectMenuBuildModeLeft, GUIContent.none);
       
        GUI.DrawTexture(rectMenuBuildModeRight, menuBuildModeRightTexture.texture);
        rightButton = GUI.Button(rectMenuBuildModeRight, GUIContent.none);

        GUI.BeginGroup(rectMenuBuildModeGroup);
        // Content width is one slot plus a 1-unit gap per build. With 100-unit slots and 12
        // builds, that is 1212.
        rectMenuBuildModeScroll.width = (rectMenuBuildModeSlot.width + eW(1)) * show.Length;
        GUI.BeginGroup(rectMenuBuildModeScroll);

        for (int i = 0; i < show.Length; i++)
        {




            // Slot x in scroll coordinates, e.g. the third slot (i 2) starts at 202.
            rectMenuBuildModeSlot.x = (rectMenuBuildModeSlot.width + eW(1)) * i;
            Rect rectMenuBuildModeSlotNameShort = new Rect(eW(10), rectMenuBuildModeSlotName.y + eH(5), rectMenuBuildModeSlotName.width - eW(20), eH(20));

            // The slot button is placed before x is zeroed, so it lands at the slot's scroll
            // position.
            bool buildSelected = GUI.Button(rectMenuBuildModeSlot, string.Empty);
             bool canConstruct = checkCanConstruct(show[i].properties.cost);

             GUI.BeginGroup(rectMenuBuildModeSlot);
             // Zeroing x makes the drawing inside the slot group start at its origin. The next
             // iteration recomputes it.
             rectMenuBuildModeSlot.x = 0;
             
             if (canConstruct)
                GUI.DrawTexture(rectMenuBuildModeSlot, menuBuildModeBackBuild.texture);
             else
                 GUI.DrawTexture(rectMenuBuildModeSlot, menuBuildModeBackBuildRed.texture);

             GUI.DrawTexture(rectMenuBuildModeSlot, show[i].properties.ico); //Draw image

             // Only stores and services show the time and category icons. Environment items show
             // just their image and name.
             if(show[i].buildType == Build.BuildTypeStyle.store || show[i].buildType == Build.BuildTypeStyle.service)
             {
                if(show[i].properties.isDailyStore)
                    GUI.DrawTexture(rectMenuBuildModeTimeShow, icoMenuBMSun.texture);
                else
                    GUI.DrawTexture(rectMenuBuildModeTimeShow, icoMenuBMMoon.texture);

                switch(show[i].properties.category)
                {
                    case Build.BuildCategory.food:
                        GUI.DrawTexture(rectMenuBuildModeCategory, icoMenuBMFood.texture);
                        break;

                    case Build.BuildCategory.eletronics:
                        GUI.DrawTexture(rectMenuBuildModeCategory, icoMenuBMEletronics.texture);
                        break;

                    case Build.BuildCategory.clothing:
                        GUI.DrawTexture(rectMenuBuildModeCategory, icoMenuBMCloth.texture);
                        break;

                    case Build.BuildCategory.entertainment:
                        GUI.DrawTexture(rectMenuBuildModeCategory, icoMenuBMEntertainment.texture);
                        break;

                    case Build.BuildCategory.drink:
                        GUI.DrawTexture(rectMenuBuildModeCategory, icomenuBMDrink.texture);
                        break;

                    case Build.BuildCategory.perfume:
                        GUI.DrawTexture(rectMenuBuildModeCategory, icomenuBMPerfume.texture);
                        break;
                }
             }

            GUI.DrawTexture(rectMenuBuildModeSlotName, menuBuildModeFrontBuild.texture); //Draw text with title of.... text

            GUI.Label(rectMenuBuildModeSlotNameShort, showStores[show[i].properties.id], menuBuildModeSkin.customStyles[0]);

            rectMenuBuildModeSlotNameShort.y = rectMenuBuildModeSlotNameShort.y + rectMenuBuildModeSlotNameShort.height;

            GUI.Label(rectMenuBuildModeSlotNameShort, MainGame.locale.gameplay.menus.general.cost + ": " + globalMoneySymbol + show[i].properties.cost.ToString(), menuBuildModeSkin.customStyles[1]);

            GUI.EndGroup();

            // A purchase needs a click, enough money and no drag in progress. It then enters
            // placement mode.
            if (buildSelected && canConstruct && !disabledPurchaseButton)
            {
                constructThis(show[i]);
                _audioManager.playFx(AudioManager.FxType.clickButton);
            }

        }

        GUI.EndGroup();
        GUI.EndGroup();

        // Left moves the content one slot to the right, only while it is scrolled past the start.
        if (leftButton && rectMenuBuildModeScroll.x < 0)
        {
            rectMenuBuildModeScroll.x += rectMenuBuildModeSlot.width + eW(1);
        }
        // Right moves the content one slot left whenever the content overflows. Update eases any
        // overshoot back to the lower bound.
        if (rightButton && rectMenuBuildModeScroll.width > rectMenuBuildModeGroup.width)
        {
            rectMenuBuildModeScroll.x -= rectMenuBuildModeSlot.width + eW(1);
        }
    }
	
	private void OnGUIInfoSelect()
	{
		GUI.skin = researchSkin;
		
		GUI.BeginGroup(rectGroupInfoArea);
        // Each info button is hidden while its own panel is open, so the row shows only ways to
        // switch panels.
        if (boxStatusType != BoxStatus.missions)
        {
			GUI.BeginGroup(rectMissionsButton);
            GUI.DrawTexture(rectResearchButtonTexture, missionButtonTexture.texture); 
			bool missionsClick = GUI.Button(rectResearchButtonTexture, GUIContent.none);
			if(missionsClick)
			{
				boxStatusType = BoxStatus.missions;
                // Opening missions always starts on the first page.
                keyToMissions = 0;
                _audioManager.playFx(AudioManager.FxType.clickButton);
			}
			GUI.Label(rectResearchButtonLabel, MainGame.locale.gameplay.menus.boxes.missions, GUI.skin.customStyles[0]);
			GUI.EndGroup();
		}
		
		
		if (boxStatusType != BoxStatus.research)
		{
			GUI.BeginGroup(rectResearchButton);
			GUI.DrawTexture(rectResearchButtonTexture, researchButtonTexture.texture);
			bool researchClick = GUI.Button(rectResearchButtonTexture, GUIContent.none);
			if(researchClick)
			{
				boxStatusType = BoxStatus.research;
                _audioManager.playFx(AudioManager.FxType.clickButton);
			}
			GUI.Label(rectResearchButtonLabel, MainGame.locale.gameplay.menus.boxes.research, GUI.skin.customStyles[0]);
			GUI.EndGroup();
		}
		
		if (boxStatusType != BoxStatus.infoall)
		{
			GUI.BeginGroup(rectAdvertiseButton);
			GUI.DrawTexture(rectResearchButtonTexture, advertiseButtonTexture.texture);
			GUI.Label(rectResearchButtonLabel, MainGame.locale.gameplay.menus.build_mode.info, GUI.skin.customStyles[0]);
			if(GUI.Button(rectResearchButtonTexture, GUIContent.none))
			{
				boxStatusType = BoxStatus.infoall;
                _audioManager.playFx(AudioManager.FxType.clickButton);
			}
			GUI.EndGroup();
		}
		
		if (boxStatusType != BoxStatus.bank)
		{
			GUI.BeginGroup(rectConstractButton);
			GUI.DrawTexture(rectResearchButtonTexture, contractsButtonTexture.texture);
			GUI.Label(rectResearchButtonLabel, MainGame.locale.gameplay.menus.boxes.contracts, GUI.skin.customStyles[0]);
			if(GUI.Button(rectResearchButtonTexture, GUIContent.none))
			{
				boxStatusType = BoxStatus.bank;
                _audioManager.playFx(AudioManager.FxType.clickButton);
			}
			GUI.EndGroup();
		}
		
		GUI.EndGroup();
		
		GUI.skin = menuBuildSelectedSkin;
	}
	
	private void OnGUIMenuBuildSelecting()
	{
		GUI.skin = menuBuildSelectedSkin;
		// Shows the build chosen in the strip, which constructThis stored as
		// ConstructManager.buildData.
		Build show = _contructManager.buildData;
        	
		GUI.BeginGroup(rectMenuSelectingGroup);
			GUI.DrawTexture(rectMenuSelectingIcon, show.properties.ico);
		
			string showBuildName = MainGame.locale.gameplay.general.builds.stores[show.properties.id];
			GUI.Label(rectMenuSelectingTitle, showBuildName, GUI.skin.customStyles[0]);

            // Only stores show time and category icons here. Services and environment items do
            // not.
            if (show.buildType == Build.BuildTypeStyle.store)
            {
                if (show.properties.isDailyStore)
                    GUI.DrawTexture(rectMenuSelectingTimer, icoMenuBMSun.texture);
                else
                    GUI.DrawTexture(rectMenuSelectingTimer, icoMenuBMMoon.texture);

                switch (show.properties.category)
                {
                    case Build.BuildCategory.food:
                        GUI.DrawTexture(rectMenuSelectingCategory, icoMenuBMFood.texture);
                        break;

                    case Build.BuildCategory.eletronics:
                        GUI.DrawTexture(rectMenuSelectingCategory, icoMenuBMEletronics.texture);
                        break;

                    case Build.BuildCategory.clothing:
                        GUI.DrawTexture(rectMenuSelectingCategory, icoMenuBMCloth.texture);
                        break;

                    case Build.BuildCategory.entertainment:
                        GUI.DrawTexture(rectMenuSelectingCategory, icoMenuBMEntertainment.texture);
                        break;

                    case Build.BuildCategory.drink:
                        GUI.DrawTexture(rectMenuSelectingCategory, icomenuBMDrink.texture);
                        break;

                    case Build.BuildCategory.perfume:
                        GUI.DrawTexture(rectMenuSelectingCategory, icomenuBMPerfume.texture);
                        break;
                }
            }
			
			
			//custo
			string showBuildDescrition = MainGame.locale.gameplay.menus.general.cost + ": " + globalMoneySymbol + show.properties.cost + "\n";
			// Build type names are indexed by the buildType enum's integer value.
			showBuildDescrition += MainGame.locale.gameplay.menus.general.type + ": " + MainGame.locale.gameplay.general.buildtypes[(int)show.buildType] + "\n";
			showBuildDescrition += MainGame.locale.gameplay.menus.general.size + ": " + show.properties.size.x + "x" + show.properties.size.y;
			GUI.Label(rectMenuSelectingDescrition, showBuildDescrition, GUI.skin.customStyles[1]);
		
		
			// Confirm and cancel are shown only for mobile input.
			if(_gameManager.inputType == GameManager.InputStyleType.mobile)
			{
			
				GUI.DrawTexture(rectMenuSelectingConfirm, buildButtonTouch.texture);
				bool buildClick = GUI.Button(rectMenuSelectingConfirm, GUIContent.none);
				
					if(buildClick)
					{
						
						_contructManager.constructByTouch();
					}
						
				GUI.DrawTexture(rectMenuSelectingCancel, buildButtonCancel.texture);
				bool cancelClick = GUI.Button(rectMenuSelectingCancel, GUIContent.none);
					
					if(cancelClick)
					{
						// Cancel returns to the strip through setMenuBarStatus, which also stops
						// the construction in progress.
						setMenuBarStatus(MenuBarStatusType.build_mode);
					}
			}
		
		GUI.EndGroup();
	}
	
	private void OnGUIBuildSelectShow()
	{
        GUI.skin = menuBuildSelectedSkin;
        Build buildToShow = _buildManager.buildSelected;
        // If the selection is gone, the player goes back to idle and the bar to its empty state.
        if (buildToShow == null)
        {
            _gameManager.playerStatus = GameManager.PlayerStatusType.idle;
            menuBarStatus = MenuBarStatusType.none;
            return;
        }

        string showBuildName = MainGame.locale.gameplay.general.builds.stores[buildToShow.properties.id];

        // Builds still preparing, reforming or under investigation show only a status line and a
        // percentage.
        if (buildToShow.buildStatus == Build.BuildStatusType.preparing || buildToShow.buildStatus == Build.BuildStatusType.reforming || buildToShow.buildStatus == Build.BuildStatusType.investigation)
        {
            GUI.BeginGroup(rectMenuSelectingGroup);
            GUI.DrawTexture(rectMenuSelectingIcon, buildToShow.properties.ico);
            GUI.Label(rectMenuSelectingTitle, showBuildName, GUI.skin.customStyles[0]);

            string showAction = string.Empty;
            float timeTotal = buildToShow.properties.timeToPrepare;
            if (buildToShow.buildStatus == Build.BuildStatusType.preparing)
            {
                showAction = MainGame.locale.gameplay.general.buildstatus[0];
            }
            else if (buildToShow.buildStatus == Build.BuildStatusType.reforming)
            {
                showAction = MainGame.locale.gameplay.general.buildstatus[3];
                // Reforming takes twice timeToPrepare and investigation three times. With
                // timeToPrepare 30, a reform that began 15 s ago shows 25%.
                timeTotal *= 2;
            }
            else
            {
                showAction = MainGame.locale.gameplay.general.buildstatus[4];
                timeTotal *= 3;
            }

            GUI.Label(rectBuildShowTitleStatus, "status: " + showAction, GUI.skin.customStyles[1]);

            int porcent = Mathf.RoundToInt((Time.time - buildToShow.timeStartConstruct) / timeTotal * 100);

            GUI.Label(rectBuildShowProgress, porcent.ToString() + "%", GUI.skin.customStyles[2]);

            GUI.EndGroup();
        }
        else
        {

            if (buildToShow.buildType == Build.BuildTypeStyle.environment)
            {
                GUI.BeginGroup(rectMenuSelectingGroup);
                GUI.DrawTexture(rectMenuSelectingIcon, buildToShow.properties.ico);
                GUI.Label(rectMenuSelectingTitle, showBuildName, GUI.skin.customStyles[0]);
                GUI.DrawTexture(rectBUildShowDestroyButton, boxesInfoActionButton.texture);

                string buttonString = string.Empty;

                // Property id 28 gets the buy label, other environment items get close/destroy.
                // Both show the absolute value of half the cost.
                if (buildToShow.properties.id == 28)
                {
                    buttonString = MainGame.locale.gameplay.menus.boxes.buy + "\n" + "$" + (Mathf.Abs(buildToShow.properties.cost / 2)).ToString();
                }
                else
                {
                    buttonString = MainGame.locale.gameplay.menus.boxes.close_destroy + "\n" + "$" + (Mathf.Abs(buildToShow.properties.cost / 2)).ToString();
                }

                // The click only queues a confirmation, and destroyBuild runs when the player
                // answers yes.
                bool destroyClick = GUI.Button(rectBUildShowDestroyButton, buttonString, GUI.skin.customStyles[10]);

                if (destroyClick && alerts.Count == 0)
                {
                    Alert confirm = new Alert(MainGame.locale.gameplay.general.alerts[5], 1);
                    confirm.clickedConfirm += buildToShow.destroyBuild;
                    addAlert(confirm);
                }

                GUI.EndGroup();
            }
            else if (buildToShow.buildType == Build.BuildTypeStyle.store || buildToShow.buildType == Build.BuildTypeStyle.service)
            {
                GUI.BeginGroup(rectBuildShowGroupStatus);
                GUI.Label(rectBuildShowTitle, showBuildName, GUI.skin.customStyles[0]);


                string showStatus = string.Empty;

                if (buildToShow.isOpen)
                {
                    showStatus = MainGame.locale.gameplay.general.buildstatus[1];
                }
                else
                {
                    showStatus = MainGame.locale.gameplay.general.buildstatus[2];
                }

                GUI.Label(rectBuildShowStatus, "status: " + showStatus, GUI.skin.customStyles[3]);

                if (buildToShow.properties.isDailyStore)
                    GUI.DrawTexture(rectBuildShowIconTime, icoMenuBMSun.texture);
                else
                    GUI.DrawTexture(rectBuildShowIconTime, icoMenuBMMoon.texture);

                switch (buildToShow.properties.category)
                {
                    case Build.BuildCategory.food:
                        GUI.DrawTexture(rectBuildShowIconType, icoMenuBMFood.texture);
                        break;

                    case Build.BuildCategory.eletronics:
                        GUI.DrawTexture(rectBuildShowIconType, icoMenuBMEletronics.texture);
                        break;

                    case Build.BuildCategory.clothing:
                        GUI.DrawTexture(rectBuildShowIconType, icoMenuBMCloth.texture);
                        break;

                    case Build.BuildCategory.entertainment:
                        GUI.DrawTexture(rectBuildShowIconType, icoMenuBMEntertainment.texture);
                        break;

                    case Build.BuildCategory.drink:
                        GUI.DrawTexture(rectBuildShowIconType, icomenuBMDrink.texture);
                        break;

                    case Build.BuildCategory.perfume:
                        GUI.DrawTexture(rectBuildShowIconType, icomenuBMPerfume.texture);
                        break;
                }

                string showCompleteData = string.Empty;

                if (buildToShow.buildType == Build.BuildTypeStyle.service)
                {
                    showCompleteData += MainGame.locale.gameplay.menus.general.type + ": " + MainGame.locale.gameplay.general.buildtypes[(int)buildToShow.buildType] + "\n";
                }

                showCompleteData += MainGame.locale.gameplay.menus.general.employees + ": " + buildToShow.employeesHided + "/" + buildToShow.maxEmployees + "\n";
                showCompleteData += MainGame.locale.gameplay.menus.general.customers_inside + ": " + buildToShow.clients_inside.Count + "\n";

                int porcentStock = 0;

                // Stock percent is computed only for stores. For example, 30 of 40 gives 75. For
                // services it stays 0.
                if (buildToShow.buildType == Build.BuildTypeStyle.store)
                {
                    porcentStock = Mathf.RoundToInt(buildToShow.stock * 1f / buildToShow.maxStock * 100);
                    showCompleteData += MainGame.locale.gameplay.menus.general.stock + ": " + porcentStock + "% (" + buildToShow.stock + "/" + buildToShow.maxStock + ")\n";
                }

                showCompleteData += MainGame.locale.gameplay.menus.general.conservation + ": " + buildToShow.conservation + "% \n";
                GUI.Label(rectBuildShowData, showCompleteData, GUI.skin.customStyles[1]);

                //vendas

                GUI.Label(rectBuildShowSaleTitle, MainGame.locale.gameplay.menus.build_mode.sales, GUI.skin.customStyles[3]);
                GUI.Label(rectBuildShowSaleValue, globalMoneySymbol + buildToShow.vault.ToString(), GUI.skin.customStyles[4]);
                // Collect is offered while the vault holds money and no collection is running. A
                // running collection shows a label instead.
                if (buildToShow.vault > 0)
                {
                    if (!buildToShow.isCollecting)
                    {
                        GUI.BeginGroup(rectBuildShowCollectValueGroup);
                        GUI.DrawTexture(rectBuildShowCollectValueTexture, menuBuildSelectedCollect.texture);
                        GUI.Label(rectBuiltShowCollectValueTitle, MainGame.locale.gameplay.menus.build_mode.collect, GUI.skin.customStyles[5]);
                        GUI.EndGroup();
                        bool collectClick = GUI.Button(rectBuildShowCollectValueGroup, GUIContent.none);
                        if (collectClick && !buildToShow.isCollecting)
                        {
                            buildToShow.callCollect();
                            _audioManager.playFx(AudioManager.FxType.clickButton);
                        }
                    }
                    else if (buildToShow.isCollecting)
                    {
                        GUI.BeginGroup(rectBuildShowCollectValueGroup);
                        GUI.Label(rectBuildShowCollectValueTexture, MainGame.locale.gameplay.menus.build_mode.collecting + "...", GUI.skin.customStyles[5]);
                        GUI.EndGroup();
                    }
                }
                else if (buildToShow.isCollecting)
                {
                    GUI.BeginGroup(rectBuildShowCollectValueGroup);
                    GUI.Label(rectBuildShowCollectValueTexture, MainGame.locale.gameplay.menus.build_mode.collecting + "...", GUI.skin.customStyles[5]);
                    GUI.EndGroup();
                }


                // The info button is hidden while the info panel is already open.
                if (boxStatusType != BoxStatus.info)
                {
                    GUI.BeginGroup(rectBuildShowInfoGroup);
                    GUI.DrawTexture(rectBuildShowCollectValueTexture, menuBuildSelectedinfo.texture);
                    GUI.Label(rectBuiltShowCollectValueTitle, MainGame.locale.gameplay.menus.build_mode.info, GUI.skin.customStyles[5]);
                    GUI.EndGroup();

                    if (GUI.Button(rectBuildShowInfoGroup, GUIContent.none))
                    {
                        _audioManager.playFx(AudioManager.FxType.clickButton);
                        boxStatusType = BoxStatus.info;
                    }
                }

                GUI.EndGroup();


                GUI.DrawTexture(rectBuildShowLine, menuBarLineTexture.texture);

                GUI.BeginGroup(rectBuildShowGroupActions);

                string showPriceActions = MainGame.locale.gameplay.menus.general.cost;

                int trouble = buildToShow.haveTrouble;
                // Trouble codes 1..n map to buildtrouble[code - 1].
                if (trouble > 0)
                {
                    GUI.DrawTexture(rectBuildShowAlert, menuBuildSelectedAlert.texture);
                    GUI.Label(rectBuildShowAlertText, MainGame.locale.gameplay.general.buildtrouble[trouble - 1], GUI.skin.customStyles[9]);
                }


                // Hiring is offered while below the employee cap. The fee shown is a fixed 100.
                if (buildToShow.employeesHided < buildToShow.maxEmployees)
                {

                    GUI.BeginGroup(rectBuildShowActionHire);
                    if (!buildToShow.isHiring)
                    {
                        GUI.DrawTexture(rectBuildShowActionTexture, menuBuildSelectedHireButton.texture);
                        GUI.Label(rectBuildShowActionTitle, MainGame.locale.gameplay.menus.build_mode.hire, GUI.skin.customStyles[7]);
                        GUI.Label(rectBuildShowActionCost, showPriceActions + ": " + globalMoneySymbol + "100", GUI.skin.customStyles[6]);
                    }
                    else
                    {
                        GUI.Label(rectBuildShowActionTexture, MainGame.locale.gameplay.menus.build_mode.hiring + "...", GUI.skin.customStyles[7]);
                    }
                    GUI.EndGroup();
                    bool hireClick = GUI.Button(rectBuildShowActionHire, GUIContent.none);
                    // Hiring goes through a confirmation alert, and callHireEmployee runs when the
                    // player answers yes.
                    if (hireClick && !buildToShow.isHiring)
                    {
                        _audioManager.playFx(AudioManager.FxType.clickButton);
                        Alert confirm = new Alert(MainGame.locale.gameplay.general.alerts[18], 1);
                        confirm.clickedConfirm += buildToShow.callHireEmployee;
                        addAlert(confirm);
                    }
                }
                else
                {
                    GUI.BeginGroup(rectBuildShowActionHire);
                    GUI.Label(rectBuildShowActionTexture, MainGame.locale.gameplay.menus.build_mode.max_hire, GUI.skin.customStyles[7]);
                    GUI.EndGroup();
                }
                if (buildToShow.buildType == Build.BuildTypeStyle.store)
                {
                    // Restock is offered only for stores below 100% stock.
                    if (porcentStock < 100)
                    {
                        GUI.BeginGroup(rectBuildShowActionRestock);
                        if (!buildToShow.isRestocking)
                        {

                            GUI.DrawTexture(rectBuildShowActionTexture, menuBuildSelectedRestockButton.texture);
                            GUI.Label(rectBuildShowActionTitle, MainGame.locale.gameplay.menus.build_mode.restock, GUI.skin.customStyles[7]);
                            // Unit price is a third of the first price tier. With prices[0] = 30
                            // and 15 units missing, it shows 10 × 15 = 150.
                            int priceRestock = buildToShow.properties.prices[0] / 3;
                            int totalRestock = buildToShow.maxStock - buildToShow.stock;
                            GUI.Label(rectBuildShowActionCost, showPriceActions + ": " + globalMoneySymbol + ((priceRestock * totalRestock).ToString()), GUI.skin.customStyles[6]);
                        }
                        else
                        {
                            GUI.Label(rectBuildShowActionTexture, MainGame.locale.gameplay.menus.build_mode.restocking + "...", GUI.skin.customStyles[7]);
                        }
                        GUI.EndGroup();
                        bool click = GUI.Button(rectBuildShowActionRestock, GUIContent.none);
                        if (click && !buildToShow.isRestocking)
                        {
                            _audioManager.playFx(AudioManager.FxType.clickButton);
                            buildToShow.callRestock();
                        }
                    }
                }

                if (boxStatusType != BoxStatus.upgrade)
                {
                    GUI.BeginGroup(rectBuildShowActionUpgrade);
                    GUI.DrawTexture(rectBuildShowActionTexture, menuBuildSelectedUpgradeButton.texture);
                    GUI.Label(rectBuildShowActionTitle, MainGame.locale.gameplay.menus.build_mode.upgrade, GUI.skin.customStyles[8]);
                    GUI.EndGroup();

                    if (GUI.Button(rectBuildShowActionUpgrade, GUIContent.none))
                    {
                        _audioManager.playFx(AudioManager.FxType.clickButton);
                        boxStatusType = BoxStatus.upgrade;
                    }
                }


                GUI.BeginGroup(rectBuildShowActionRestore);

                // Reform is offered when conservation is under 20 on a ready build. Its cost is
                // half the build cost.
                if (buildToShow.conservation < 20 && buildToShow.buildStatus == Build.BuildStatusType.ready)
                {
                    GUI.DrawTexture(rectBuildShowActionTexture, menuBuildSelectedClearButton.texture);
                    GUI.Label(rectBuildShowActionTitle, MainGame.locale.gameplay.menus.build_mode.reform, GUI.skin.customStyles[7]);
                    GUI.Label(rectBuildShowActionCost, showPriceActions + ": " + globalMoneySymbol + (buildToShow.properties.cost / 2), GUI.skin.customStyles[6]);

                    // This button uses group coordinates because it is created inside the restore
                    // group.
                    bool click = GUI.Button(rectBuildShowActionTexture, GUIContent.none);
                    bool canConstruct = checkCanConstruct(buildToShow.properties.cost / 2);

                    if (click && canConstruct)
                    {
                        _audioManager.playFx(AudioManager.FxType.clickButton);
                        // Enough money closes any panel and queues a confirmation that calls
                        // callToReform. Too little posts a chat warning.
                        boxStatusType = BoxStatus.none;
                        Alert confirm = new Alert(MainGame.locale.gameplay.general.alerts[19], 1);
                        confirm.clickedConfirm += buildToShow.callToReform;
                        addAlert(confirm);
                    }
                    else if (click && !canConstruct)
                    {
                        addChatWarning(MainGame.locale.gameplay.general.chats[9], 4);
                    }

                }
                else if (buildToShow.buildStatus == Build.BuildStatusType.reforming)
                {
                    GUI.Label(rectBuildShowActionTexture, MainGame.locale.gameplay.menus.build_mode.reforming + "...", GUI.skin.customStyles[7]);
                }
                GUI.EndGroup();

                GUI.EndGroup();
            }
        }
	}
	
	
	
	/// <summary>
	/// Affordable when money is at least the value, so exact money counts. 100 against a cost of
	/// 100 returns true.
	/// </summary>
	private bool checkCanConstruct(float valueToBuild)
	{
		if(MainGame.globalMoney < valueToBuild)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// Hands the chosen build to ConstructManager and puts both the player and the bar into
	/// placement mode.
	/// </summary>
	private void constructThis(Build build)
	{
        _contructManager.buildData = build;

        _gameManager.playerStatus = GameManager.PlayerStatusType.building;
        menuBarStatus = MenuBarStatusType.build_to_construct;
	}
	
	/// <summary>
	/// Every mode change resets the strip scroll, stops placement, idles the player and hides the
	/// selected build's outline.
	/// </summary>
	private void setMenuBarStatus(MenuBarStatusType t)
	{
		menuBarStatus = t;
		rectMenuBuildModeScroll.x = 0;
        _contructManager.stopConstruct();
        _gameManager.playerStatus = GameManager.PlayerStatusType.idle;
        _audioManager.playFx(AudioManager.FxType.clickButton);

        //building
        if (_buildManager.buildSelected != null)
        {
            _buildManager.buildSelected.properties.lineToMark.enabled = false;
        }
	}
#endregion OnGui

    /// <summary>
    /// Converts a reference-layout width into screen units when TextureUtils says textures need
    /// fixing. Otherwise the value passes through unchanged.
    /// </summary>
    public float eW(float val)
    {
        if (TextureUtils.needFixTexture)
        {
            return TextureUtils.percentToScreenWidth(val);
        }
        else
        {
            return val;
        }
    }

    /// <summary>
    /// Height counterpart of eW. It is also used to scale font sizes in Awake.
    /// </summary>
    public float eH(float val)
    {
        if (TextureUtils.needFixTexture)
        {
            return TextureUtils.percentToScreenHeight(val);
        }
        else
        {
            return val;
        }
    }
}
