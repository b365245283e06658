/*
 * Declares the shared vocabulary of the AC namespace: enums that name modes, states and options,
 * two interfaces for hooks around saving and loading, and a serializable struct of game-wide
 * values. Nothing here runs on its own; other code picks a case by comparing against these
 * members. Enum members without an explicit value are numbered from zero in declaration order, so
 * each member's integer value follows its position. ISave and ISaveOptions each pair a before-save
 * method with an after-load one, and MainData holds flat ints, floats, strings and flags that can
 * be serialized as one unit.
 */
namespace AC
{
	/// <summary>
	/// Members are numbered by position, so ActionList is 0 and Custom is 17; inserting a member
	/// anywhere but the end shifts the number of every member after it.
	/// </summary>
	public enum ActionCategory { ActionList, Camera, Character, Container, Dialogue, Engine, Hotspot, Input, Inventory, Menu, Moveable, Object, Player, Save, Sound, ThirdParty, Variable, Custom };
	public enum ResultAction { Continue, Stop, Skip, RunCutscene };
	public enum ActionListType { PauseGameplay, RunInBackground };
	public enum ActionListSource { InScene, AssetFile };
	public enum GameState { Normal, Cutscene, DialogOptions, Paused };
	public enum CancelInteractions { CursorLeavesMenuOrHotspot, CursorLeavesMenu, ClickOffMenu };
	public enum SelectInteractions { ClickingMenu, CyclingMenuAndClickingHotspot, CyclingCursorAndClickingHotspot };
	public enum SeeInteractions { ClickOnHotspot, CursorOverHotspot };
	public enum ActionListEditorScrollWheel { PansWindow, ZoomsWindow };
	public enum DisplayActionsInEditor { ArrangedHorizontally, ArrangedVertically };
	public enum BoolCondition { EqualTo, NotEqualTo };
	public enum InventoryHandling { ChangeCursor, ChangeHotspotLabel, ChangeCursorAndHotspotLabel };
	public enum RightClickInventory { DeselectsItem, ExaminesItem };
	public enum PathSpeed { Walk, Run };
	public enum CharState { Idle, Custom, Move, Decelerate };
	public enum CharDirection { Up, Down, Left, Right, UpLeft, DownLeft, UpRight, DownRight };
	public enum CharFaceType { Body, Head };
	public enum AnimationEngine { Legacy, Sprites2DToolkit, SpritesUnity, Mecanim, SpritesUnityComplex, Custom };
	/// <summary>
	/// NoChange is 0 here but 2 in LockType on the next line, so the two enums cannot be converted
	/// into each other by their integer values.
	/// </summary>
	public enum RenderLock { NoChange, Set, Release };
	public enum LockType { Enabled, Disabled, NoChange };
	/// <summary>
	/// EqualTo and NotEqualTo have the same names and values (0 and 1) as in BoolCondition, and
	/// LessThan and MoreThan follow as 2 and 3.
	/// </summary>
	public enum IntCondition { EqualTo, NotEqualTo, LessThan, MoreThan };
	public enum HotspotIcon { Texture, UseIcon };
	public enum AutoManual { Automatic, Manual };
	public enum AC_OnOff { On, Off };
	public enum SetVarMethod { SetValue, IncreaseByValue, SetAsRandom, Formula };
	public enum PositionRelativeTo { Nothing, RelativeToActiveCamera, RelativeToPlayer };
	public enum AC_GraphicType { Normal, DialoguePortrait };
	public enum LookUseCursorAction { DisplayBothSideBySide, DisplayUseIcon };
	public enum InventoryInteractions { Multiple, Single };
	public enum InvAction { Add, Remove, Replace };
	public enum AC_InteractionMethod { ContextSensitive, ChooseInteractionThenHotspot, ChooseHotspotThenInteraction };
	public enum AC_InputType { AlphaNumeric, NumbericOnly };
	public enum AC_SaveListType { Save, Load, Import };
	public enum AC_SizeType { Automatic, Manual, AbsolutePixels };
	/// <summary>
	/// Aligned is 1 here but 0 in AC_PositionType2, so the two enums cannot be swapped by their
	/// integer values.
	/// </summary>
	public enum AC_PositionType { Centred, Aligned, Manual, FollowCursor, AppearAtCursorAndFreeze, OnHotspot, AboveSpeakingCharacter, AbovePlayer };
	/// <summary>
	/// AbsolutePixels is 1 here but 2 in AC_SizeType, so matching names do not mean matching
	/// numbers.
	/// </summary>
	public enum AC_PositionType2 { Aligned, AbsolutePixels, RelativeToMenuSize };
	/// <summary>
	/// Because None comes first and is 0, a field of this type that is never set reads as None,
	/// while PanDirection on the lines below has no such member and defaults to Up.
	/// </summary>
	public enum AC_Direction { None, Up, Down, Left, Right };
	public enum ConversationAction { ReturnToConversation, Stop, RunOtherConversation };
	public enum CameraPerspective { TwoD, TwoPointFiveD, ThreeD };
	public enum PanDirection { Up, Down, Left, Right };
	public enum PanMovement { Linear, Smooth, CustomCurve };
	public enum CameraRotConstrainType { TargetX, TargetZ, TargetAcrossScreen, TargetIntoScreen, LookAtTarget };
	public enum CameraLocConstrainType { TargetX, TargetZ, TargetAcrossScreen, TargetIntoScreen, SideScrolling, TargetHeight };
	public enum AnimatedCameraType { PlayWhenActive, SyncWithTargetMovement };
	public enum InventoryActiveEffect { None, Simple, Pulse };
	public enum AnimMethod { PlayCustom, StopCustom, BlendShape };
	public enum AnimLayer { Base, UpperBody, LeftArm, RightArm, Neck, Head, Face, Mouth };
	public enum AnimMethodCharMecanim { ChangeParameterValue, SetStandard, PlayCustom };
	public enum AnimMethodMecanim { ChangeParameterValue, PlayCustom, BlendShape };
	public enum MecanimParameterType { Float, Int, Bool, Trigger };
	public enum MecanimCharParameter { MoveSpeedFloat, TalkBool, TurnFloat };
	public enum AnimStandard { Idle, Walk, Run, Talk };
	public enum AnimPlayMode { PlayOnce, PlayOnceAndClamp, Loop };
	/// <summary>
	/// The explicit values 1 and 2 match PlayOnceAndClamp and Loop in AnimPlayMode, where PlayOnce
	/// is 0, so a cast between the two enums keeps these two meanings; the default value 0 has no
	/// named member here.
	/// </summary>
	public enum AnimPlayModeBase { PlayOnceAndClamp = 1, Loop = 2 };
	public enum ElementOrientation { Horizontal, Vertical, Grid };
	public enum FadeType { fadeIn, fadeOut };
	public enum PlayerAction { DoNothing, TurnToFace, WalkTo, WalkToMarker };
	public enum PlayerMoveLock { Free, AlwaysWalk, AlwaysRun, NoChange };
	public enum PlayerSwitching { Allow, DoNotAllow };
	/// <summary>
	/// None is 0 and is therefore the default; _Camera, the last member, is 6.
	/// </summary>
	public enum DragState { None, Player, Inventory, Menu, ScreenArrows, Moveable, _Camera };
	public enum DragAffects { Movement, Rotation };
	public enum DragElementType { EntireMenu, SingleElement };
	public enum DragMode { LockToTrack, RotateOnly, MoveAlongPlane };
	public enum DragRotationType { None, Roll, Screw };
	public enum AlignDragMovement { AlignToCamera, AlignToPlane };
	public enum HeadFacing { None, Hotspot, Manual };
	public enum AppearType { Manual, MouseOver, DuringConversation, OnInputKey, OnInteraction, OnHotspot, WhenSpeechPlays, DuringGameplay, OnContainer };
	public enum ArrowPromptType { KeyOnly, ClickOnly, KeyAndClick };
	public enum InputMethod { MouseAndKeyboard, KeyboardOrController, TouchScreen };
	public enum InputCheckType { Button, Axis };
	public enum DirectMovementType { RelativeToCamera, TankControls };
	public enum MenuSource { AdventureCreator, UnityUiPrefab, UnityUiInScene };
	public enum MenuOrientation { Horizontal, Vertical };
	public enum MenuTransition { Fade, Pan, FadeAndPan, Zoom, None };
	public enum FilterInventoryItem { Name, Category };
	public enum FilterSpeechLine { Type, Text, Scene, Speaker, Description, All };
	public enum CraftingElementType { Ingredients, Output };
	public enum CursorDisplay { Always, OnlyWhenPaused, Never };
	public enum CursorRendering { Software, Hardware };
	public enum InteractionIcon { Use, Examine, Talk };
	public enum InteractionType { Use, Examine, Inventory };
	public enum InteractionSource { InScene, AssetFile, CustomScript };
	public enum NewPlayerPosition { ReplaceCurrentPlayer, ReplaceNPC, AppearAtMarker, AppearInOtherScene };
	public enum OldPlayer { RemoveFromScene, ReplaceWithNPC };
	public enum SaveCheck { NumberOfSaveGames, NumberOfProfiles, IsSavingPossible };
	public enum SaveHandling { LoadGame, ContinueFromLastSave, OverwriteExistingSave, SaveNewGame };
	public enum SaveMethod { Binary, XML };
	public enum SaveTimeDisplay { DateOnly, TimeAndDate, None };
	public enum SelectSaveType { Autosave, SetSlotIndex, SlotIndexFromVariable };
	public enum ManageSaveType { DeleteSave, RenameSave };
	public enum ManageProfileType { CreateProfile, DeleteProfile, RenameProfile };
	public enum DeleteProfileType { ActiveProfile, SetSlotIndex, SlotIndexFromVariable };
	public enum ConversationDisplayType { TextOnly, IconOnly };
	public enum LipSyncMode { Off, FromSpeechText, ReadPamelaFile, ReadSapiFile, ReadPapagayoFile, FaceFX, Salsa2D };
	public enum LipSyncOutput { Portrait, PortraitAndGameObject, GameObjectTexture };
	public enum PlatformType { Desktop, TouchScreen, WebPlayer, Windows, Mac, Linux, iOS, Android };
	public enum SceneSetting { DefaultNavMesh, DefaultPlayerStart, SortingMap, OnStartCutscene, OnLoadCutscene };
	public enum ChooseSceneBy { Number, Name };
	public enum LoadingGame { No, InSameScene, InNewScene, JustSwitchingPlayer };
	public enum DoubleClickingHotspot { MakesPlayerRun, TriggersInteractionInstantly };
	public enum LimitDirectMovement { NoLimit, FourDirections, EightDirections };
	public enum MovingTurning { WorldSpace, ScreenSpace, TopDown, Unity2D };
	public enum MouseState { Normal, SingleClick, RightClick, DoubleClick, HeldDown, LetGo };
	public enum MoveMethod { Linear, Smooth, Curved, EaseIn, EaseOut, CustomCurve };
	public enum AC_NavigationMethod { UnityNavigation, meshCollider, PolygonCollider };
	public enum ChangeNavMeshMethod { ChangeNavMesh, ChangeNumberOfHoles };
	public enum AC_PathType { Loop, PingPong, ForwardOnly, IsRandom };
	public enum MotionControl { Automatic, JustTurning, Manual };
	/// <summary>
	/// None is 4 here, not 0, so an unset field of this type defaults to PointAndClick rather than
	/// None.
	/// </summary>
	public enum MovementMethod { PointAndClick, Direct, FirstPerson, Drag, None, UltimateFPS, StraightToCursor };
	public enum ChangeType { Enable, Disable };
	public enum HighlightState { None, Normal, Flash, Pulse, On };
	public enum HighlightType { Enable, Disable, PulseOnce, PulseContinually };
	public enum HotspotDetection { MouseOver, PlayerVicinity };
	public enum HotspotIconDisplay { Never, Always, OnlyWhenHighlighting, OnlyWhenFlashing };
	public enum HotspotsInVicinity { NearestOnly, CycleMultiple, ShowAll };
	public enum QTEType { SingleKeypress, HoldKey, ButtonMash };
	public enum QTEState { None, Win, Lose };
	/// <summary>
	/// The explicit values make False the default despite True being listed first, and a cast to
	/// int gives 1 for True and 0 for False.
	/// </summary>
	public enum BoolValue { True = 1, False = 0 };
	public enum AC_LabelType { Normal, Hotspot, DialogueLine, DialogueSpeaker, GlobalVariable, ActiveSaveProfile };
	public enum AC_TextType { Speech, Hotspot, DialogueOption, InventoryItem, CursorIcon, MenuElement, HotspotPrefix, JournalEntry };
	public enum AC_InventoryBoxType { Default, HostpotBased, CustomScript, DisplaySelected, DisplayLastSelected, Container };
	public enum AC_ButtonClickType { TurnOffMenu, Crossfade, OffsetElementSlot, RunActionList, CustomScript, OffsetJournal, SimulateInput };
	public enum AC_CycleType { Language, CustomScript, Variable };
	public enum AC_TimerType { Conversation, QuickTimeEventProgress, QuickTimeEventRemaining };
	public enum AC_ToggleType { Subtitles, CustomScript, Variable };
	public enum AC_SliderType { Speech, Music, SFX, CustomScript, FloatVariable };
	public enum AC_2DFrameFlipping { None, LeftMirrorsRight, RightMirrorsLeft };
	public enum GetVarMethod { EnteredValue, GlobalVariable, LocalVariable };
	public enum ParameterType { GameObject, InventoryItem, GlobalVariable, LocalVariable, String, Float, Integer, Boolean };
	public enum AC_ShiftInventory { ShiftLeft, ShiftRight };
	public enum SelectItemMode { Use, Give };
	/// <summary>
	/// Button is 0 and Axis is 1, the same layout as InputCheckType, so a cast between the two
	/// keeps the meaning.
	/// </summary>
	public enum SimulateInputType { Button, Axis };
	public enum OnCreateRecipe { JustMoveToInventory, SelectItem, RunActionList };
	public enum TransferItemType { PlayerToContainer, ContainerToPlayer, RemoveFromPlayer, RemoveFromContainer };
	public enum VideoState { NoChange, Maximised, Minimised, Hidden };

	/// <summary>
	/// Pairs a step run before saving with one run after loading, so an implementer can prepare its
	/// state for a save and rebuild it afterwards; the interface itself does not enforce any call
	/// order.
	/// </summary>
	public interface ISave
	{
		void PreSave();
		void PostLoad();
	}

	/// <summary>
	/// Keeps the same before-and-after pattern as ISave but in a separate interface, so a type can
	/// implement one, the other, or both.
	/// </summary>
	public interface ISaveOptions
	{
		void PreSaveOptions();
		void PostLoadOptions();
	}

	/// <summary>
	/// As a struct, MainData is copied on assignment, so editing a copy leaves the original
	/// unchanged.
	/// </summary>
	[System.Serializable]
	public struct MainData
	{
		public int currentPlayerID;
		/// <summary>
		/// In a new MainData, timeScale starts at 0, like every numeric field in this struct.
		/// </summary>
		public float timeScale;
		/// <summary>
		/// Variable data and menu lock, visibility, element visibility and journal states are each
		/// kept in one string, so whatever writes them sets their format; the struct only stores
		/// the text.
		/// </summary>
		public string runtimeVariablesData;
		public string menuLockData;
		public string menuVisibilityData;
		public string menuElementVisibilityData;
		public string menuJournalData;
		public int activeArrows;
		public int activeConversation;
		public int selectedInventoryID;
		public bool isGivingItem;
		/// <summary>
		/// These eight flags, like isGivingItem above, are all false in a new MainData.
		/// </summary>
		public bool cursorIsOff;
		public bool inputIsOff;
		public bool interactionIsOff;
		public bool menuIsOff;
		public bool movementIsOff;
		public bool cameraIsOff;
		public bool triggerIsOff;
		public bool playerIsOff;
		/// <summary>
		/// Held as a plain int rather than an enum, so no enum range limits the value it can store.
		/// </summary>
		public int movementMethod;
	}
}
