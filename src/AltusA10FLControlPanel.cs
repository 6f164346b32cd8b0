/*
 * Shows a detector's live status in a COM-visible Windows Forms user control, and lets the user
 * act on it through a right-click menu and a lamp button. The constructor builds the child
 * controls, popup menu, lamp bitmaps, help settings and a RealtimeThread. ConnectToServer or
 * SetConfig then supplies the iRemoteFLR interface that every status read and command goes
 * through. The realtime thread raises RealTimeThreadEvent to fetch status XML and
 * DisplayStatusDataEvent to turn that XML into labels, the LED, the lamp image and the layout.
 * ConnectToServer turns those updates on, and Dispose turns them off and detaches both handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using System.Runtime.InteropServices;
using Talrelor.ACQUITY.Remote;
using Crownwood.DotNetMagic.Menus;
using System.Globalization;
using Microsoft.Samples;

namespace Talrelor.ACQUITY
{
    /// <summary>
    /// AutoDispatch exposes the public members, such as SetConfig, UseLongName, RoundedCorners,
    /// ConnectToServer and ResetInstrument, to COM clients through IDispatch. The fixed Guid keeps
    /// the class identifier the same each time the type is registered.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [Guid("81761797-315B-407E-9896-97A533902D5F")]
    public class AltusA10FLControlPanel : UserControl
    {
        /// <summary>
        /// Owns toolTip1, which is created with this container, and is disposed in Dispose when
        /// disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The three lamp bitmaps are loaded once in the constructor and swapped onto lampButton on
        /// each status update to match the reported lamp state.
        /// </summary>
        private Bitmap lampError;
        private Bitmap lampOff;
        private Bitmap lampOn;

        private ConsoleLabel consoleLabel1;
        private ConsoleLabel stateText;
        private RealtimeThread realtimeThread;
        private ButtonWithStyle lampButton;
        private Label label2;
        private ToolTip toolTip1;
        private ConsoleLabel emissionUnits;
        private ConsoleLabel excitationWavelengthLabel;
        private ConsoleLabel emissionWavelengthLabel;
        private ConsoleLabel excitationWavelength;
        private ConsoleLabel emissionWavelength;
        private ConsoleLabel emissionWavelengthUnits;
        private ConsoleLabel excitationWavelengthUnits;
        private ConsoleLabel gainLabel;
        private ConsoleLabel gain;
        private ConsoleLabel emissionUnitsLabel;
        private ConsoleLabel modeLabel;
        private ConsoleLabel mode;
        /// <summary>
        /// These two rectangles are captured after InitializeComponent has applied the resource
        /// layout. Each status update uses them to place stateText, either beside the alarm icon or
        /// over the icon's space when the icon is hidden.
        /// </summary>
        private System.Drawing.Rectangle initialAlarmHelpPictureBoxRect;
        private System.Drawing.Rectangle initialStateLabelRect;
        /// <summary>
        /// Built in the constructor. Every child's MouseUp is routed to consoleLabel1_MouseUp, so a
        /// right-click anywhere on the panel opens this menu.
        /// </summary>
        private Crownwood.DotNetMagic.Menus.PopupMenu popup;
        private PictureBox alarmHelpPictureBox;
        private LocalizationFilter localizationFilter1;
        private ConsoleStatusLED consoleStatusLed;
        #region COM Registration Functions

        /// <summary>
        /// Runs when the assembly is registered for COM, and hands the type to ComHelper to add its
        /// scripting registration entries.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            ComHelper.RegisterSafeForScripting(t);
        }

        /// <summary>
        /// Undoes RegisterFunction when the assembly is unregistered from COM.
        /// </summary>
        [ComUnregisterFunction()]
        public static void UnregisterFunction(Type t)
        {
            ComHelper.UnregisterSafeForScripting(t);
        }

        #endregion
        /// <summary>
        /// The whole body sits in one try block. If any step throws, the exception is logged and
        /// construction stops at that point, so every field assigned after the failing step, such
        /// as popup, the lamp bitmaps or realtimeThread, stays null.
        /// </summary>
        private void ConstructFLRControlPanel()
        {
            try
            {
                Utilities.DemandLoad();                

                Resources.Initialize(GetType().Assembly) ;

                AcquityResources.SetCulture();
                // Resource and culture setup runs first so that the resource lookups made by the
                // designer code and by the menu captions below have their assembly initialized.
                InitializeComponent();

                // Double buffering with user painting keeps the frequent Invalidate(true) calls
                // from the status updates from flickering.
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

                ConsoleStyles.GetColor(BackgroundStyleType.PrimaryBackground);

                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.PrimaryBackground);

                // Only ConsoleLabel children receive the primary background. The button, picture
                // box, plain Label and LED keep their own backgrounds.
                foreach (Control control in Controls)
                    if (control is ConsoleLabel)
                        ConsoleStyles.ChangeBackground(control, BackgroundStyleType.PrimaryBackground);


                // A Region is built from the LED's off-state bitmap, keyed on black, and the LED
                // control is clipped to it. Because every mode bitmap has the same size, this one
                // region fits each LED mode.
                Bitmap mask = consoleStatusLed.LEDBitmap(LED.Mode.Off);  // get off state bitmap as mask, all bitmaps the same size
                Region region = ConsoleStyles.GetRegion(mask, Color.Black, true);

                consoleStatusLed.Region = region;

                initialAlarmHelpPictureBoxRect = new Rectangle(alarmHelpPictureBox.Location, alarmHelpPictureBox.Size);
                initialStateLabelRect = new Rectangle(stateText.Location, stateText.Size);

                // Must exist before the launch menu item below and before ConnectToServer, which
                // stores its arguments in ConsoleArgs and reads them back from there.
                cpConsoleButton1 = new CPConsoleButton(this, false);

                // The auto-zero item is followed by a "-" separator. The launch item is added only
                // when this process is not the standalone console.
                MenuCommand autoZeroMenuItem = new MenuCommand(Resources.GetString("ControlPanel_Menu_AutoZero"), new EventHandler(autoZeroMenu_Click));
                MenuCommand resetInstrumentMenuItem = new MenuCommand(Resources.GetString("ControlPanel_Menu_Reset"), new EventHandler(resetMenu_Click));
                MenuCommand helpMenuItem = new MenuCommand(Resources.GetString("ControlPanel_Menu_Help"), new EventHandler(helpMenu_Click));

                popup = new Crownwood.DotNetMagic.Menus.PopupMenu();

                // Check if we are running under the standalone ACQUITY UPLC Console if we are 
                // then we don't want to see the 'Launch ACQUITY UPLC Console' menu.
                //
                if (!IsStandaloneConsole)
                {
                    MenuCommand launchConsoleMenuItem = new MenuCommand(Resources.GetString("Launch_ACQUITY_UPLC_Console"), new EventHandler(cpConsoleButton1.LaunchConsoleMenuEvent));
                    popup.MenuCommands.AddRange(new MenuCommand[] { autoZeroMenuItem, new MenuCommand("-"), launchConsoleMenuItem, resetInstrumentMenuItem, helpMenuItem });
                }
                else
                {
                    popup.MenuCommands.AddRange(new MenuCommand[] { autoZeroMenuItem, new MenuCommand("-"), resetInstrumentMenuItem, helpMenuItem });
                }

                // perform commands enable/disable logic
                autoZeroMenuItem.Update += new EventHandler(MenuItemOnlineOffline);
                // Update handlers recompute enablement each time they run: auto-zero follows
                // IsAvailable and reset follows !IsExclusive, and both are disabled while
                // iRemoteFLR is null. The help and launch items have no handler, so they stay
                // enabled.
                resetInstrumentMenuItem.Update += new EventHandler(MenuItemNotExclusive);

                // load lamp image resources
                string strAssemblyPrefix = CompanyBrand.AssemblyPrefix;
                // Each bitmap is loaded by manifest resource name from the assembly whose name is
                // the brand prefix followed by "CommonForms".
                lampError = ResourceHelper.LoadBitmap(strAssemblyPrefix + "CommonForms", "Talrelor.ACQUITY.Images.LampErrorTool_small.gif", new Point(0, 0));
                lampOff = ResourceHelper.LoadBitmap(strAssemblyPrefix + "CommonForms", "Talrelor.ACQUITY.Images.LampOffTool_small.gif", new Point(0, 0));
                lampOn = ResourceHelper.LoadBitmap(strAssemblyPrefix + "CommonForms", "Talrelor.ACQUITY.Images.LampOnTool_small.gif", new Point(0, 0));

                // Exceptions from any step in this constructor, including those raised before this
                // call, are written through TraceLog by the catch at the end.
                TraceLog.Initialize("AcquityConsoleLog.txt", true);

                // Used as the prefix of emissionUnitsLabel's text on each status update.
                channelALabel = Resources.GetString("ControlPanel_ChannelALabel");

                // help file handling
                IdentityInfo id = Identity.Info();
                // helpKeyword starts as the control-panel keyword and is passed to the lamp
                // confirmation box. helpMenu_Click and AlarmHelpPictureBox_Click overwrite it, and
                // the new value persists for later prompts.
                parentHelpFile = id.HelpFile + ".chm";
                helpFile       = id.HelpSubFile + ".chm::";
                helpKeyword    = id.HelpKeyword("control_panel");

                // dispatch thread
                realtimeThread = new RealtimeThread(this);
                // The thread is created and wired here but does not deliver updates until
                // ConnectToServer sets EnableUpdates to true.
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// COM server interface
        /// </summary>
        private IRemoteFLR iRemoteFLR = null;

        bool useLongName = false;
        bool roundedCorners = false;
        CPConsoleButton cpConsoleButton1 = null;
        /// <summary>
        /// Holds the TypeValue of the current LED alarm. It is set when the error state carries
        /// alarm text and read by AlarmHelpPictureBox_Click, with -1 as the "no alarm" marker.
        /// </summary>
        int alarmId = -1; // -1 means there is no alarm
        string channelALabel = string.Empty;

        string parentHelpFile = null;
        string helpFile = null;
        string helpKeyword = null;
        /// <summary>
        /// Set by SetConfig or ConnectToServer, and passed to
        /// InstrumentGlobals&lt;IRemoteFLR&gt;.IsOnline on every status update.
        /// </summary>
        string instrumentID = null;

        public AltusA10FLControlPanel()
        {
            ConstructFLRControlPanel();
        }

        /// <summary>
        /// Updates are stopped first and both handlers are then removed, so the thread raises no
        /// further events into controls that are being disposed. The try block absorbs the
        /// NullReferenceException raised when construction failed before realtimeThread was
        /// created. Removing a fresh delegate works because delegate equality compares the target
        /// and the method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // stop realtime updates
                realtimeThread.EnableUpdates = false;

                realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
                realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
            }
            catch (Exception)
            { }

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// interprocess notification from C++ with the selected data source to use
        /// </summary>
        public void SetConfig(string id)
        {
            // Looks up the interface through Globals.Remote, which ConnectToServer assigns, so a
            // connection must exist first. Unlike ConnectToServer, this method does not enable
            // realtime updates.
            instrumentID = id;

            bool ok = false;

            iRemoteFLR = (IRemoteFLR)Globals.Remote.GetControlPanelRemoteInterface(id);
            ok = (iRemoteFLR != null);

            TraceLog.Write(System.Diagnostics.TraceLevel.Info, "SetConfig = " + ok.ToString(), "FLR Control Panel");
        }

        /// <summary>
        /// COM server interface
        /// </summary>
        public bool UseLongName
        {
            get
            {
                return useLongName;
            }
            set
            {
                useLongName = value;

                // iRemoteFLR must already be set because its Name is read here. Setting the
                // property to false leaves whatever text the label already shows.
                if (useLongName)
                    this.consoleLabel1.Text = iRemoteFLR.Name;
            }
        }

        /// <summary>
        /// COM server interface
        /// </summary>
        public bool RoundedCorners
        {
            get
            {
                return roundedCorners;
            }
            set
            {
                // The value is only stored here and takes effect on the next layout pass through
                // OnLayout.
                roundedCorners = value;
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Reapplied on every layout pass so the rounded corners follow any size change.
            if (RoundedCorners)
                ConsoleStyles.MakeRoundedCorners(this);

            base.OnLayout(levent);
        }
        
        #region Event handlers

        /// <summary>
        /// delegate event to fetch the instrument status xml
        /// </summary>
        /// <param name="statusObject"></param>
        private void realtimeThread_RealTimeThreadEvent(out Object statusObject)
        {
            // Stays null when there is no interface or the read throws. When the display handler
            // receives null, it shows the not-connected state.
            statusObject = null;

            try
            {
                if (iRemoteFLR != null)
                    statusObject = iRemoteFLR.StatusXml;
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        /// <summary>
        /// Update the Control Panel Labels
        /// </summary>
        private void realtimeThread_DisplayStatusDataEvent(Object oStatusXml)
        {
            // Both branches below overwrite these values before they are pushed to the child
            // controls at the end.
            bool isOffline = false;
            bool isExclusive = false;

            try
            {
                if (iRemoteFLR != null && oStatusXml != null)
                {
                    // set offline status
                    isOffline = !InstrumentGlobals<IRemoteFLR>.IsOnline(instrumentID);

                    XmlDocument xmlStatus = new XmlDocument();
                    // The status must arrive as a string. Anything else becomes null, LoadXml
                    // throws, and the catch below logs it, skipping the rest of this update.
                    xmlStatus.LoadXml(oStatusXml as string);

                    XmlNode root = xmlStatus.DocumentElement;

                    if (!isOffline)
                        isExclusive = root["IsExclusive"].InnerText == "true";

                    // System state, function, lamp and data mode are all compared as the strings
                    // returned by Resources.GetICSEnumeration, so these must match the text
                    // written into the status XML.
                    string sysState = root["State"].InnerText;
                    if (sysState == Resources.GetICSEnumeration("tSystemState", "SystemStateError_5"))
                        this.stateText.ConsoleFontStyle = FontStyleType.Bold;
                    else
                        this.stateText.ConsoleFontStyle = FontStyleType.Normal;

                    // ensure correct enumerated string text literals are used below
                    if (sysState == Resources.GetICSEnumeration("tSystemState", "SystemStateError_5"))
                    {
                        XmlNode ledAlarm = root["LedAlarm"];

                        // Non-empty alarm text shows the help icon, stores the alarm TypeValue for
                        // AlarmHelpPictureBox_Click, and displays that text. A non-numeric
                        // TypeValue makes ToInt32 throw, which ends the update in the catch.
                        if (ledAlarm["Text"].InnerText != "")
                        {
                            this.alarmHelpPictureBox.Visible = true;
                            alarmId = System.Convert.ToInt32(ledAlarm["TypeValue"].InnerText);
                            stateText.TruncatedText = ledAlarm["Text"].InnerText;
                        }
                        else
                        {
                            this.alarmHelpPictureBox.Visible = false;
                            alarmId = -1; // -1 means there is no alarm
                            stateText.TruncatedText = Resources.GetString("Error_FLRError");
                        }
                    }
                    else
                        if (sysState == Resources.GetICSEnumeration("tSystemState", "SystemStateRunning_4"))
                        {
                            this.alarmHelpPictureBox.Visible = false;

                            if (root["Function"].InnerText == Resources.GetICSEnumeration("tFunction", "Fid_LcChromatogram_1001"))
                            {
                                stateText.TruncatedText = sysState;
                            }
                            else
                            {
                                if (root["FunctionTextID"].InnerText.Length > 0)
                                {
                                    stateText.TruncatedText = String.Format("{0}: {1}", root["Function"].InnerText, root["FunctionTextID"].InnerText);
                                }
                                else
                                    stateText.TruncatedText = root["Function"].InnerText;
                            }
                        }
                        else
                            if (sysState == Resources.GetICSEnumeration("tSystemState", "SystemStateInitializing_0") || sysState == Resources.GetICSEnumeration("tSystemState", "SystemStateGettingReady_2"))
                            {
                                this.alarmHelpPictureBox.Visible = false;
                                stateText.TruncatedText = root["FunctionTextID"].InnerText;
                            }
                            else
                                if (sysState == Resources.GetICSEnumeration("tSystemState", "SystemStateIdle_1") || sysState == Resources.GetICSEnumeration("tSystemState", "SystemStateReady_3"))
                                {
                                    this.alarmHelpPictureBox.Visible = false;
                                    stateText.TruncatedText = "";
                                }

                    // gain
                    double gainValue;
                    // Parsed with the invariant culture. Zero or below shows the Off text and
                    // leaves DecimalPlaces unchanged. For example, "0.456" gives "0.46" with two
                    // decimal places, and "12.7" rounds to "13".
                    gainValue = System.Convert.ToDouble(root["Gain"].InnerText, NumberFormatInfo.InvariantInfo);

                    if (gainValue <= 0.0)
                        this.gain.Text = Resources.GetString("State_Off");
                    else if (gainValue < 1)
                    {
                        this.gain.DecimalPlaces = 2;
                        this.gain.Text = String.Format("{0:0.00}", gainValue);
                    }
                    else
                    {
                        this.gain.DecimalPlaces = 0;
                        this.gain.Text = String.Format("{0:0}", gainValue);
                    }

                    // optical select, channel A
                    XmlNode channelA = root["ChannelA"];

                    // Both wavelengths are rounded to whole numbers; for example, "350.6" displays
                    // as "351".
                    this.excitationWavelength.Text = String.Format("{0:0}", System.Convert.ToDouble(channelA["ExcitationWavelength"].InnerText, NumberFormatInfo.InvariantInfo));
                    this.emissionWavelength.Text = String.Format("{0:0}", System.Convert.ToDouble(channelA["EmissionWavelength"].InnerText, NumberFormatInfo.InvariantInfo));

                    this.emissionUnits.Text = channelA["Emission"].InnerText;

                    // ledstate
                    LED.Mode ledMode = consoleStatusLed.StringToMode(root["LedState"].InnerText);

                    // The LED mode is assigned only when it differs from the current mode, so an
                    // unchanged mode is not reassigned on every update.
                    if (consoleStatusLed.Mode != ledMode)
                        consoleStatusLed.Mode = ledMode;
                    
                    // lamp
                    string strLampState = root["Lamp"].InnerText;
                    // The lamp button is enabled only while the instrument is online and not held
                    // exclusively. Any lamp state other than on or off shows the error image and
                    // disables the button.
                    if (strLampState == Resources.GetICSEnumeration("tLampState", "LampOn_3"))
                    {
                        lampButton.Image = lampOn;
                        lampButton.Enabled = InstrumentGlobals<IRemoteFLR>.IsOnline(instrumentID) && !isExclusive;
                    }
                    else
                        if (strLampState == Resources.GetICSEnumeration("tLampState", "LampOff_0"))
                        {
                            lampButton.Image = lampOff;
                            lampButton.Enabled = InstrumentGlobals<IRemoteFLR>.IsOnline(instrumentID) && !isExclusive;
                        }
                        else
                        {
                            lampButton.Image = lampError;
                            lampButton.Enabled = false;
                        }

                    // Energy units move emissionUnits to x 180 and all other units to x 160, both
                    // at y 44. These fixed pixel positions override the resource layout.
                    emissionUnitsLabel.Text = channelALabel + FLRGlobals.SignalUnits(root);

                    if (FLRGlobals.SignalUnits(root) == Resources.GetString("Energy"))
                        this.emissionUnits.Location = new System.Drawing.Point(180, 44);
                    else
                        this.emissionUnits.Location = new System.Drawing.Point(160, 44);

                    // mode
                    string strDataMode = root["DataMode"].InnerText;
                    if (strDataMode == Resources.GetICSEnumeration("tOperatingMode", "DataSingle_3"))
                    {
                        this.mode.Text = Resources.GetString("DataModeDisplay_SingleWavelength");   // DataSingle_3
                        
                        excitationWavelengthLabel.Visible = true;
                        emissionWavelengthLabel.Visible = true;
                        excitationWavelength.Visible = true;
                        emissionWavelength.Visible = true;
                        excitationWavelengthUnits.Visible = true;
                        emissionWavelengthUnits.Visible = true;
                        emissionUnitsLabel.Visible = true;
                        emissionUnits.Visible = true;
                    }
                    else
                        if (strDataMode == Resources.GetICSEnumeration("tOperatingMode", "DataDual_4"))
                        {
                            this.mode.Text = Resources.GetString("DataModeDisplay_DualWavelength");     // DataDual_4
                            
                            excitationWavelengthLabel.Visible = true;
                            emissionWavelengthLabel.Visible = true;
                            excitationWavelength.Visible = true;
                            emissionWavelength.Visible = true;
                            excitationWavelengthUnits.Visible = true;
                            emissionWavelengthUnits.Visible = true;
                            emissionUnitsLabel.Visible = true;
                            emissionUnits.Visible = true;
                        }
                        else
                            if (strDataMode == Resources.GetICSEnumeration("tOperatingMode", "DataTriple_5"))
                            {
                                this.mode.Text = Resources.GetString("DataModeDisplay_TripleWavelength");   // DataTriple_5
                                
                                excitationWavelengthLabel.Visible = true;
                                emissionWavelengthLabel.Visible = true;
                                excitationWavelength.Visible = true;
                                emissionWavelength.Visible = true;
                                excitationWavelengthUnits.Visible = true;
                                emissionWavelengthUnits.Visible = true;
                                emissionUnitsLabel.Visible = true;
                                emissionUnits.Visible = true;
                            }
                            else
                                if (strDataMode == Resources.GetICSEnumeration("tOperatingMode", "DataQuad_6"))
                                {
                                    this.mode.Text = Resources.GetString("DataModeDisplay_QuadrupleWavelength");    // DataQuad_6
                                    
                                    excitationWavelengthLabel.Visible = true;
                                    emissionWavelengthLabel.Visible = true;
                                    excitationWavelength.Visible = true;
                                    emissionWavelength.Visible = true;
                                    excitationWavelengthUnits.Visible = true;
                                    emissionWavelengthUnits.Visible = true;
                                    emissionUnitsLabel.Visible = true;
                                    emissionUnits.Visible = true;
                                }
                                else
                                    if (strDataMode == Resources.GetICSEnumeration("tOperatingMode", "DataScan_7"))
                                    {
                                        this.mode.Text = Resources.GetString("DataModeDisplay_3DScan");      // DataScan_7
                                        
                                        excitationWavelengthLabel.Visible = false;
                                        emissionWavelengthLabel.Visible = false;
                                        excitationWavelength.Visible = false;
                                        emissionWavelength.Visible = false;
                                        excitationWavelengthUnits.Visible = false;
                                        emissionWavelengthUnits.Visible = false;
                                        emissionUnitsLabel.Visible = false;
                                        emissionUnits.Visible = false;
                                    }
                                    else
                                        mode.Text = String.Empty;
                }
                else
                {
                    // not connected, these will remain (no change) on the box since are never 
                    // explicitly set, e.g. detectorOn, mode
                    //
                    isOffline = true;
                    // Reached when there is no interface or no status XML.
                    isExclusive = false;

                    consoleStatusLed.Mode = LED.Mode.Off;

                    this.alarmHelpPictureBox.Visible = false;
                    stateText.TruncatedText = Resources.GetString("TUVControlPanel_NotConnected");
                }

                // Adjust the alarm help bitmap and state label location
                // rects based on alarm help bitmap being visible /
                // not visible.
                //
                if (this.alarmHelpPictureBox.Visible)
                {
                    this.stateText.Location = new Point(initialStateLabelRect.X, initialStateLabelRect.Y);
                    this.stateText.Size = new Size(initialStateLabelRect.Width, initialStateLabelRect.Height);
                }
                else
                {
                    // With the icon hidden, the state label starts at the icon's X position and is
                    // 15 pixels wider, taking over the icon's space. With the icon visible, the
                    // label goes back to its original rectangle.
                    this.stateText.Location = new Point(initialAlarmHelpPictureBoxRect.X, initialStateLabelRect.Y);
                    this.stateText.Size = new Size(initialStateLabelRect.Width + 15, initialStateLabelRect.Height);
                }

                this.Invalidate(true);

                // now globally handle all ConsoleControls regardless if this object uses them
                // this also catches the case where the ConsoleControl may not exist in the collection if a Dispose has recreated the controls
                foreach (System.Windows.Forms.Control control in Controls)
                {
                    if (control is IConsoleControl)
                    {
                        IConsoleControl consoleControl = (IConsoleControl)control;
                        consoleControl.Offline = isOffline;
                        consoleControl.Exclusive = isExclusive;
                    }
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Designer layout: position, size and text come from the resource file through
        /// ApplyResources, and the alarm icon starts hidden. Every child and the panel itself route
        /// MouseUp to consoleLabel1_MouseUp. Only lampButton and alarmHelpPictureBox handle Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AltusA10FLControlPanel));
            this.consoleLabel1 = new Talrelor.ConsoleLabel();
            this.stateText = new Talrelor.ConsoleLabel();
            this.lampButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.emissionUnits = new Talrelor.ConsoleLabel();
            this.excitationWavelengthLabel = new Talrelor.ConsoleLabel();
            this.emissionWavelengthLabel = new Talrelor.ConsoleLabel();
            this.excitationWavelength = new Talrelor.ConsoleLabel();
            this.emissionWavelength = new Talrelor.ConsoleLabel();
            this.emissionWavelengthUnits = new Talrelor.ConsoleLabel();
            this.excitationWavelengthUnits = new Talrelor.ConsoleLabel();
            this.gainLabel = new Talrelor.ConsoleLabel();
            this.gain = new Talrelor.ConsoleLabel();
            this.emissionUnitsLabel = new Talrelor.ConsoleLabel();
            this.modeLabel = new Talrelor.ConsoleLabel();
            this.mode = new Talrelor.ConsoleLabel();
            this.alarmHelpPictureBox = new System.Windows.Forms.PictureBox();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.consoleStatusLed = new Talrelor.ConsoleStatusLED();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emissionUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.excitationWavelengthLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emissionWavelengthLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.excitationWavelength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emissionWavelength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emissionWavelengthUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.excitationWavelengthUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gainLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emissionUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelpPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleStatusLed)).BeginInit();
            this.SuspendLayout();
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = Talrelor.BackgroundStyleType.Style08;
            this.consoleLabel1.ConsoleFontStyle = Talrelor.FontStyleType.Bold;
            this.consoleLabel1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = Talrelor.ConsoleLabel.NumericFormatEnum.String;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.TabIndex = 0;
            this.consoleLabel1.WordWrap = false;
            this.consoleLabel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // stateText
            // 
            this.stateText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.stateText.ConsoleBackStyle = Talrelor.BackgroundStyleType.Style08;
            this.stateText.ConsoleFontStyle = Talrelor.FontStyleType.Normal;
            this.stateText.DecimalPlaces = -1;
            this.stateText.Exclusive = false;
            this.stateText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.stateText.ForeColor = System.Drawing.Color.Navy;
            this.stateText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.stateText, "stateText");
            this.stateText.Name = "stateText";
            this.stateText.NumericFormat = Talrelor.ConsoleLabel.NumericFormatEnum.String;
            this.stateText.Offline = false;
            this.stateText.TabIndex = 1;
            this.stateText.WordWrap = false;
            this.stateText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // lampButton
            // 
            this.lampButton.Image = ((System.Drawing.Image)(resources.GetObject("lampButton.Image")));
            resources.ApplyResources(this.lampButton, "lampButton");
            this.lampButton.Name = "lampButton";
            this.lampButton.TabIndex = 16;
            this.toolTip1.SetToolTip(this.lampButton, "Turn the detector lamp on or off");
            this.lampButton.Click += new System.EventHandler(this.lampButton_Click);
            this.lampButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 6F);
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.TabIndex = 3;
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.label2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // emissionUnits
            // 
            this.emissionUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.emissionUnits.ConsoleBackStyle = Talrelor.BackgroundStyleType.Style08;
            this.emissionUnits.ConsoleFontStyle = Talrelor.FontStyleType.Emphasized;
            this.emissionUnits.DecimalPlaces = 1;
            this.emissionUnits.Exclusive = false;
            this.emissionUnits.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.emissionUnits.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.emissionUnits, "emissionUnits");
            this.emissionUnits.Name = "emissionUnits";
            this.emissionUnits.NumericFormat = Talrelor.ConsoleLabel.NumericFormatEnum.String;
            this.emissionUnits.Offline = false;
            this.emissionUnits.TabIndex = 13;
            this.emissionUnits.WordWrap = false;
            this.emissionUnits.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // excitationWavelengthLabel
            // 
            this.excitationWavelengthLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.excitationWavelengthLabel.ConsoleBackStyle = Talrelor.BackgroundStyleType.Style08;
            this.excitationWavelengthLabel.ConsoleFontStyle = Talrelor.FontStyleType.Bold;
            this.excitationWavelengthLabel.DecimalPlaces = -1;
            this.excitationWavelengthLabel.Exclusive = false;
            this.excitationWavelengthLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.excitationWavelengthLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.excitationWavelengthLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.excitationWavelengthLabel, "excitationWavelengthLabel");
            this.excitationWavelengthLabel.Name = "excitationWavelengthLabel";
            this.excitationWavelengthLabel.NumericFormat = Talrelor.ConsoleLabel.NumericFormatEnum.String;
            this.excitationWavelengthLabel.Offline = false;
            this.excitationWavelengthLabel.TabIndex = 6;
            this.excitationWavelengthLabel.WordWrap = true;
            this.excitationWavelengthLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // emissionWavelengthLabel
            // 
            this.emissionWavelengthLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.emissionWavelengthLabel.ConsoleBackStyle = Talrelor.BackgroundStyleType.Style08;
            this.emissionWavelengthLabel.ConsoleFontStyle = Talrelor.FontStyleType.Bold;
            this.emissionWavelengthLabel.DecimalPlaces = -1;
            this.emissionWavelengthLabel.Exclusive = false;
            this.emissionWavelengthLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.emissionWavelengthLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.emissionWavelengthLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.emissionWavelengthLabel, "emissionWavelengthLabel");
            this.emissionWavelengthLabel.Name = "emissionWavelengthLabel";
            this.emissionWavelengthLabel.NumericFormat = Talrelor.ConsoleLabel.NumericFormatEnum.String;
            this.emissionWavelengthLabel.Offline = false;
            this.emissionWavelengthLabel.TabIndex = 9;
            this.emissionWavelengthLabel.WordWrap = true;
            this.emissionWavelengthLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // excitationWavelength
            // 
            this.excitationWavelength.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.excitationWavelength.ConsoleBackStyle = Talrelor.BackgroundStyleType.Style08;
            this.excitationWavelength.ConsoleFontStyle = Talrelor.FontStyleType.Emphasized;
            this.excitationWavelength.DecimalPlaces = 0;
            this.excitationWavelength.Exclusive = false;
            this.excitationWavelength.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.excitationWavelength.ForeColor = System.Drawing.Color.Navy;
            this.excitationWavelength.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.excitationWavelength, "excitationWavelength");
            this.excitationWavelength.Name = "excitationWavelength";
            this.excitationWavelength.NumericFormat = Talrelor.ConsoleLabel.NumericFormatEnum.String;
            this.excitationWavelength.Offline = false;
            this.excitationWavelength.TabIndex = 7;
            this.excitationWavelength.WordWrap = false;
            this.excitationWavelength.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // emissionWavelength
            // 
            this.emissionWavelength.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.emissionWavelength.ConsoleBackStyle = Talrelor.BackgroundStyleType.Style08;
            this.emissionWavelength.ConsoleFontStyle = Talrelor.FontStyleType.Emphasized;
            this.emissionWavelength.DecimalPlaces = 0;
            this.emissionWavelength.Exclusive = false;
            this.emissionWavelength.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.emissionWavelength.ForeColor = System.Drawing.Color.Navy;
            this.emissionWavelength.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.emissionWavelength, "emissionWavelength");
            this.emissionWavelength.Name = "emissionWavelength";
            this.emissionWavelength.NumericFormat = Talrelor.ConsoleLabel.NumericFormatEnum.String;
            this.emissionWavelength.Offline = false;
            this.emissionWavelength.TabIndex = 10;
            this.emissionWavelength.WordWrap = false;
            this.emissionWavelength.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // emissionWavelengthUnits
            // 
            this.emissionWavelengthUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.emissionWavelengthUnits.ConsoleBackStyle = Talrelor.BackgroundStyleType.Style08;
            this.emissionWavelengthUnits.ConsoleFontStyle = Talrelor.FontStyleType.Bold;
            this.emissionWavelengthUnits.DecimalPlaces = -1;
            this.emissionWavelengthUnits.Exclusive = false;
            this.emissionWavelengthUnits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.emissionWavelengthUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.emissionWavelengthUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.emissionWavelengthUnits, "emissionWavelengthUnits");
            this.emissionWavelengthUnits.Name = "emissionWavelengthUnits";
            this.emissionWavelengthUnits.NumericFormat = Talrelor.ConsoleLabel.NumericFormatEnum.String;
            this.emissionWavelengthUnits.Offline = false;
            this.emissionWavelengthUnits.TabIndex = 11;
            this.emissionWavelengthUnits.WordWrap = true;
            this.emissionWavelengthUnits.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // excitationWavelengthUnits
            // 
            this.excitationWavelengthUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.excitationWavelengthUnits.ConsoleBackStyle = Talrelor.BackgroundStyleType.Style08;
            this.excitationWavelengthUnits.ConsoleFontStyle = Talrelor.FontStyleType.Bold;
            this.excitationWavelengthUnits.DecimalPlaces = -1;
            this.excitationWavelengthUnits.Exclusive = false;
            this.excitationWavelengthUnits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.excitationWavelengthUnits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.excitationWavelengthUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.excitationWavelengthUnits, "excitationWavelengthUnits");
            this.excitationWavelengthUnits.Name = "excitationWavelengthUnits";
            this.excitationWavelengthUnits.NumericFormat = Talrelor.ConsoleLabel.NumericFormatEnum.String;
            this.excitationWavelengthUnits.Offline = false;
            this.excitationWavelengthUnits.TabIndex = 8;
            this.excitationWavelengthUnits.WordWrap = true;
            this.excitationWavelengthUnits.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // gainLabel
            // 
            this.gainLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.gainLabel.ConsoleBackStyle = Talrelor.BackgroundStyleType.Style08;
            this.gainLabel.ConsoleFontStyle = Talrelor.FontStyleType.Bold;
            this.gainLabel.DecimalPlaces = -1;
            this.gainLabel.Exclusive = false;
            this.gainLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gainLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.gainLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.gainLabel, "gainLabel");
            this.gainLabel.Name = "gainLabel";
            this.gainLabel.NumericFormat = Talrelor.ConsoleLabel.NumericFormatEnum.String;
            this.gainLabel.Offline = false;
            this.gainLabel.TabIndex = 4;
            this.gainLabel.WordWrap = true;
            this.gainLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // gain
            // 
            this.gain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.gain.ConsoleBackStyle = Talrelor.BackgroundStyleType.Style08;
            this.gain.ConsoleFontStyle = Talrelor.FontStyleType.Emphasized;
            this.gain.DecimalPlaces = 0;
            this.gain.Exclusive = false;
            this.gain.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.gain.ForeColor = System.Drawing.Color.Navy;
            this.gain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.gain, "gain");
            this.gain.Name = "gain";
            this.gain.NumericFormat = Talrelor.ConsoleLabel.NumericFormatEnum.String;
            this.gain.Offline = false;
            this.gain.TabIndex = 5;
            this.gain.WordWrap = false;
            this.gain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // emissionUnitsLabel
            // 
            this.emissionUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.emissionUnitsLabel.ConsoleBackStyle = Talrelor.BackgroundStyleType.Style08;
            this.emissionUnitsLabel.ConsoleFontStyle = Talrelor.FontStyleType.Bold;
            this.emissionUnitsLabel.DecimalPlaces = -1;
            this.emissionUnitsLabel.Exclusive = false;
            this.emissionUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.emissionUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.emissionUnitsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.emissionUnitsLabel, "emissionUnitsLabel");
            this.emissionUnitsLabel.Name = "emissionUnitsLabel";
            this.emissionUnitsLabel.NumericFormat = Talrelor.ConsoleLabel.NumericFormatEnum.String;
            this.emissionUnitsLabel.Offline = false;
            this.emissionUnitsLabel.TabIndex = 12;
            this.emissionUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.emissionUnitsLabel.WordWrap = true;
            this.emissionUnitsLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // modeLabel
            // 
            this.modeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.modeLabel.ConsoleBackStyle = Talrelor.BackgroundStyleType.Style08;
            this.modeLabel.ConsoleFontStyle = Talrelor.FontStyleType.Bold;
            this.modeLabel.DecimalPlaces = -1;
            this.modeLabel.Exclusive = false;
            this.modeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.modeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.modeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.modeLabel, "modeLabel");
            this.modeLabel.Name = "modeLabel";
            this.modeLabel.NumericFormat = Talrelor.ConsoleLabel.NumericFormatEnum.String;
            this.modeLabel.Offline = false;
            this.modeLabel.TabIndex = 14;
            this.modeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.modeLabel.WordWrap = true;
            this.modeLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // mode
            // 
            this.mode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.mode.ConsoleBackStyle = Talrelor.BackgroundStyleType.Style08;
            this.mode.ConsoleFontStyle = Talrelor.FontStyleType.Emphasized;
            this.mode.DecimalPlaces = 0;
            this.mode.Exclusive = false;
            this.mode.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.mode.ForeColor = System.Drawing.Color.Navy;
            this.mode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.mode, "mode");
            this.mode.Name = "mode";
            this.mode.NumericFormat = Talrelor.ConsoleLabel.NumericFormatEnum.String;
            this.mode.Offline = false;
            this.mode.TabIndex = 15;
            this.mode.WordWrap = false;
            this.mode.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // alarmHelpPictureBox
            // 
            this.alarmHelpPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.alarmHelpPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("alarmHelpPictureBox.Image")));
            resources.ApplyResources(this.alarmHelpPictureBox, "alarmHelpPictureBox");
            this.alarmHelpPictureBox.Name = "alarmHelpPictureBox";
            this.alarmHelpPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.alarmHelpPictureBox.TabIndex = 187;
            this.alarmHelpPictureBox.TabStop = false;
            this.alarmHelpPictureBox.Visible = false;
            this.alarmHelpPictureBox.Click += new System.EventHandler(this.AlarmHelpPictureBox_Click);
            this.alarmHelpPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // consoleStatusLed
            // 
            resources.ApplyResources(this.consoleStatusLed, "consoleStatusLed");
            this.consoleStatusLed.Mode = Talrelor.LED.Mode.Off;
            this.consoleStatusLed.Name = "consoleStatusLed";
            this.consoleStatusLed.TabIndex = 2;
            this.consoleStatusLed.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            // 
            // AltusA10FLControlPanel
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.emissionUnits);
            this.Controls.Add(this.excitationWavelengthUnits);
            this.Controls.Add(this.emissionWavelengthUnits);
            this.Controls.Add(this.consoleStatusLed);
            this.Controls.Add(this.alarmHelpPictureBox);
            this.Controls.Add(this.mode);
            this.Controls.Add(this.gainLabel);
            this.Controls.Add(this.gain);
            this.Controls.Add(this.emissionWavelength);
            this.Controls.Add(this.excitationWavelength);
            this.Controls.Add(this.emissionWavelengthLabel);
            this.Controls.Add(this.excitationWavelengthLabel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lampButton);
            this.Controls.Add(this.consoleLabel1);
            this.Controls.Add(this.stateText);
            this.Controls.Add(this.modeLabel);
            this.Controls.Add(this.emissionUnitsLabel);
            this.Name = "AltusA10FLControlPanel";
            resources.ApplyResources(this, "$this");
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.consoleLabel1_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emissionUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.excitationWavelengthLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emissionWavelengthLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.excitationWavelength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emissionWavelength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emissionWavelengthUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.excitationWavelengthUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gainLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emissionUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmHelpPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleStatusLed)).EndInit();
            this.ResumeLayout(false);
        }

        private bool ReconnectToServer()
        {
            // Reuses the arguments stored by the most recent ConnectToServer call.
            return ConnectToServer(this.cpConsoleButton1.ConsoleArgs);
        }

        /// <summary>
        /// Calls Connect on the Remote System interface and passes the parameters
        /// of the CPConsoleButton.
        /// </summary>
        /// <param name="consoleArgs">command line arguments used to connect to the instrument method</param>
        public bool ConnectToServer(string consoleArgs)
        {
            bool ok = false;

            // remember the arguments for a later reconnect
            this.cpConsoleButton1.ConsoleArgs = consoleArgs;

            Connection acqConn = new Connection();

            try
            {
                IRemote remoteSystem = acqConn.CreateRemoteSystem(consoleArgs);
                // Published globally so that SetConfig can look up interfaces later through
                // Globals.Remote.
                Globals.Remote = remoteSystem;
                string systemConfig = remoteSystem.RemoteSystem.SystemConfigXml;
                // When the Globals running check is true, the instrument list replaces the system
                // configuration XML as the input to SetType.
                if (Globals.MassLynxIsRunning())  // Used to fetch the List of Instruments required for TQD/Quattro Premier
                {
                    systemConfig = remoteSystem.RemoteSystem.InstrumentList;
                }
                Globals.systemStyle.SetType(systemConfig);

                // The instrument ID comes from Identity, not from consoleArgs. If an exception
                // occurs before the lookup, iRemoteFLR keeps whatever it held before.
                instrumentID = Identity.Info().InstrumentType;
                iRemoteFLR = (IRemoteFLR)remoteSystem.GetControlPanelRemoteInterface(instrumentID);
                ok = (iRemoteFLR != null);

                TraceLog.Write(System.Diagnostics.TraceLevel.Info, "ConnectToServer : " + ok.ToString(), "FLR Detector Control Panel");
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
                ok = false;
            }

            // Updates are enabled even when the connection failed. With iRemoteFLR null, each
            // update then shows the not-connected state.
            realtimeThread.EnableUpdates = true;

            return ok;
        }

        /// <summary>
        /// COM server reset instrument interface, when invoked will perform an immediate instrument reset, this invalidates power on cached information
        /// </summary>
        public bool ResetInstrument()
        {
            // Returns true when there is no interface, in which case no reset is sent. It returns
            // false only when the remote call throws.
            bool ok = true;

            try
            {
                if (iRemoteFLR != null)
                    iRemoteFLR.ResetInstrument();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
                ok = false;
            }

            return ok;
        }

        private void resetMenu_Click(object sender, EventArgs e)
        {
            ResetInstrument();
        }

        /// <summary>
        /// AutoZero the detector
        /// </summary>
        private void autoZeroMenu_Click(object sender, EventArgs e)
        {
            if (iRemoteFLR != null)
                iRemoteFLR.AutoZero();
        }

        /// <summary>
        /// Context Menu
        /// </summary>
        private void consoleLabel1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A child's click point is offset by that child's Location to convert it into this
            // panel's coordinates before PointToScreen. For example, a click at (5,5) in a child
            // located at (10,20) opens the menu at panel point (15,25).
            if (e.Button == MouseButtons.Right)
            {
                if (sender != this)
                    popup.TrackPopup(PointToScreen(new Point(((Control)sender).Location.X + e.X, ((Control)sender).Location.Y + e.Y)));
                else
                    popup.TrackPopup(PointToScreen(new Point(e.X, e.Y)));
            }
        }

        /// <summary>
        /// Enable the menu item for online/offline purposes
        /// </summary>
        private void MenuItemOnlineOffline(object sender, EventArgs e)
        {
            // Runs on each menu Update event. It enables the item only while the remote interface
            // reports IsAvailable.
            if (iRemoteFLR != null)
                ((MenuCommand)sender).Enabled = iRemoteFLR.IsAvailable;
            else
                ((MenuCommand)sender).Enabled = false;
        }

        /// <summary>
        /// Enable the menu item for exclusive access
        /// </summary>
        private void MenuItemNotExclusive(object sender, EventArgs e)
        {
            // Runs on each menu Update event. It enables the item only while the remote interface
            // is not held exclusively.
            if (iRemoteFLR != null)
                ((MenuCommand)sender).Enabled = !iRemoteFLR.IsExclusive;
            else
                ((MenuCommand)sender).Enabled = false;
        }

        /// <summary>
        /// Display help
        /// </summary>
        private void helpMenu_Click(object sender, EventArgs e)
        {
            // The lamp keyword stays in helpKeyword after this, so the lamp confirmation box shown
            // later uses it too.
            helpKeyword = "HelpID_ControlLamp";
            F1HelpFilter.SetDriverHelp(Identity.Info(), this, helpKeyword);
            F1HelpFilter.ShowContextHelp();
        }

        private void lampButton_Click(object sender, EventArgs e)
        {
            if (iRemoteFLR == null)
                return;

            // Any lamp state other than off counts as on, so the prompt offers to turn the lamp
            // off. Answering Yes sends the inverse of isOn.
            string strState = iRemoteFLR.LampState;
            bool isOn = strState != Resources.GetICSEnumeration("tLampState", "LampOff_0");

            if (AcquityMessageBox.Show(string.Format(Resources.GetString("LampControl_SetLampCaption"),
                isOn ? Resources.GetString("LampControl_SetLampOff") : 
                Resources.GetString("LampControl_SetLampOn")),
                    Resources.GetString("LampControl_SetLampPrompt"), MessageBoxButtons.YesNo,
                        AcquityMessageBox.MessageType.Caution, Identity.Info(), helpKeyword) == DialogResult.Yes) 
                        iRemoteFLR.SetLamp(!isOn);
        }

        private void launchConsoleButton_Click(object sender, EventArgs e)
        {
            // Uses the arguments stored by the most recent ConnectToServer call.
            LaunchConsoleClient(cpConsoleButton1.ConsoleArgs);
        }

        public bool LaunchConsoleClient(string consoleArgs)
        {
            return Connection.LaunchConsoleClient(consoleArgs);
        }

        /// <summary>
        /// Static and read once in the constructor to decide whether the launch menu item is added.
        /// The process name prefix is compared without regard to case.
        /// </summary>
        public static bool IsStandaloneConsole
        {
            get
            {
                // Check to see if the process name starts with 'Talrelor Corporation (x) ACQUITY UPLC Console'
                // if it does then the user has clicked on 'Launch ACQUITY UPLC Console' so (x) is equal to 1,
                // otherwise the user is running a third party app. Note that 'ClientProcessName' contrary to
                // its name doesn't append the process name '.exe'
                //
                return System.Diagnostics.Process.GetCurrentProcess().ProcessName.StartsWith(CompanyBrand.ClientProcessName,
                    StringComparison.InvariantCultureIgnoreCase);
            }
        }
        private void AlarmHelpPictureBox_Click(object sender, EventArgs e)
        {
            // The -1 marker is set whenever the error state has no alarm text, and also before any
            // alarm has been seen.
            if (alarmId == -1) // -1 means there is no alarm
                return;
            else
            {
                try
                {
                    F1HelpFilter.SetDriverAlarmHelp(Identity.Info(), alarmId);
                    F1HelpFilter.ShowContextHelp();
                    // After the alarm help is shown, driver help and helpKeyword switch to this
                    // keyword, and it persists for the lamp confirmation box. Any exception from
                    // the help calls is logged and otherwise ignored.
                    helpKeyword = "HelpID_SetColumnTemp";
                    F1HelpFilter.SetDriverHelp(Identity.Info(), this, helpKeyword);
                }
                catch (Exception ex)
                {
                    TraceLog.WriteException(ex);
                }
            }
        }
        #endregion
    }
}
