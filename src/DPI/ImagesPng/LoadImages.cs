using System;
using System.Drawing;

namespace DPI.ImagesPng
{
	/// <summary>
	/// Load Images from PNG source
	/// </summary>
	public class LoadImages
	{
		// Shortcut variables for respective namespaces
		private ResourceImage riButtonBorders;
		/// <summary>
		/// Each loader only resolves names under its own folder prefix, so a getter must use the
		/// loader that matches the folder its PNG is embedded in.
		/// </summary>
		private ResourceImage riButtonImages;
		/// <summary>
		/// This loader is public, so callers outside this class can load menu icons by name
		/// directly. Those loads bypass the caches here.
		/// </summary>
		public ResourceImage riMenu;
		private ResourceImage riMessage;
		private ResourceImage riProcess;
		private ResourceImage riSWT;
		private ResourceImage riMisc;

		#region Button Borders
		/// <summary>
		/// Alpha-Up
		/// </summary>
		public Image AlphaUp;
		/// <summary>
		/// Alpha-Down
		/// </summary>
		public Image AlphaDown;
		/// <summary>
		/// BackspaceAndPlusMinus-Up
		/// </summary>
		public Image BackspaceAndPlusMinusUp;
		/// <summary>
		/// BackspaceAndPlusMinus-Down
		/// </summary>
		public Image BackspaceAndPlusMinusDown;
		/// <summary>
		/// Barograph-Up
		/// </summary>
		public Image BarographUp;
		/// <summary>
		/// Barograph-Down
		/// </summary>
		public Image BarographDown;
		/// <summary>
		/// Effort-Down
		/// </summary>
		public Image EffortDown;
		/// <summary>
		/// Effort-Up
		/// </summary>
		public Image EffortUp;
		/// <summary>
		/// LeakTest-Down
		/// </summary>
		public Image LeakTestDown;
		/// <summary>
		/// LeakTest-Up
		/// </summary>
		public Image LeakTestUp;
		/// <summary>
		/// Measure-Down
		/// </summary>
		public Image MeasureDown;
		/// <summary>
		/// Measure-Up
		/// </summary>
		public Image MeasureUp;
		/// <summary>
		/// Menu-Down
		/// </summary>
		public Image MenuDown;
		/// <summary>
		/// Menu-Up
		/// </summary>
		public Image MenuUp;
		/// <summary>
		/// Message-Down
		/// </summary>
		public Image MessageDown;
		/// <summary>
		/// Message-Up
		/// </summary>
		public Image MessageUp;
		/// <summary>
		/// ModifyParameter-Down
		/// </summary>
		public Image ModifyParameterDown;
		/// <summary>
		/// ModifyParameter-Up
		/// </summary>
		public Image ModifyParameterUp;
		/// <summary>
		/// Numeral-Down
		/// </summary>
		public Image NumeralDown;
		/// <summary>
		/// Numeral-Up
		/// </summary>
		public Image NumeralUp;
		/// <summary>
		/// ScrollParameter-Down
		/// </summary>
		public Image ScrollParameterDown;
		/// <summary>
		/// ScrollParameter-Up
		/// </summary>
		public Image ScrollParameterUp;
		/// <summary>
		/// Setpoint-Down
		/// </summary>
		public Image SetpointDown;
		/// <summary>
		/// SetpointEntry-Down
		/// </summary>
		public Image SetpointEntryDown;
		/// <summary>
		/// SetpointEntry-Up
		/// </summary>
		public Image SetpointEntryUp;
		/// <summary>
		/// Setpoint-Up
		/// </summary>
		public Image SetpointUp;
		/// <summary>
		/// StartTestEnd-Down
		/// </summary>
		public Image StartTestEndDown;
		/// <summary>
		/// StartTestEnd-Up
		/// </summary>
		public Image StartTestEndUp;
		/// <summary>
		/// StopRun-Down
		/// </summary>
		public Image StopRunDown;
		/// <summary>
		/// StopRun-Up
		/// </summary>
		public Image StopRunUp;
		/// <summary>
		/// TextEntry-Down
		/// </summary>
		public Image TextEntryDown;
		/// <summary>
		/// TextEntry-Up
		/// </summary>
		public Image TextEntryUp;
		#endregion

		#region Button Images
		// Define Bitmap variables as private
		private System.Drawing.Image DownArrow;
		private System.Drawing.Image LeftArrow;
		private System.Drawing.Image LeftArrowGrey;
		private System.Drawing.Image Retry;
		private System.Drawing.Image RightArrow;
		private System.Drawing.Image RightArrowGrey;
		private System.Drawing.Image Run;
		private System.Drawing.Image RunGrey;
		private System.Drawing.Image Start;
		private System.Drawing.Image StartGrey;
		private System.Drawing.Image Step;
		private System.Drawing.Image StepGrey;
		private System.Drawing.Image Stop;
		private System.Drawing.Image StopGrey;
		private System.Drawing.Image UpArrow;
		#endregion
		#region Menu Images
		/// <summary>
		/// ActiveMode graphic
		/// </summary>
		public System.Drawing.Image ActiveMode;
		/// <summary>
		/// Aeronautical graphic
		/// </summary>
		public System.Drawing.Image Aeronautical;
		/// <summary>
		/// Alarms room for orange highlight graphic
		/// </summary>
		public System.Drawing.Image Alarms_ORG;
		/// <summary>
		/// Alarms graphic
		/// </summary>
		public System.Drawing.Image Alarms;
		/// <summary>
		/// AllUnits graphic
		/// </summary>
		public System.Drawing.Image AllUnits;
		/// <summary>
		/// AnalogueOutputCorrection graphic
		/// </summary>
		public System.Drawing.Image AnalogueOutputCorrection;
		/// <summary>
		/// AnalogueOutputSetup graphic
		/// </summary>
		public System.Drawing.Image AnalogueOutputSetup;
		/// <summary>
		/// AnalogueOutputZero graphic
		/// </summary>
		public System.Drawing.Image AnalogueOutputZero;
		/// <summary>
		/// AreaOfUse graphic
		/// </summary>
		public System.Drawing.Image AreaOfUse;
		/// <summary>
		/// AudioVolume graphic
		/// </summary>
		public System.Drawing.Image AudioVolume;
		/// <summary>
		/// AutoRange graphic
		/// </summary>
		public System.Drawing.Image AutoRange;
		/// <summary>
		/// AutoZero graphic
		/// </summary>
		public System.Drawing.Image AutoZero;
		/// <summary>
		/// Backlight graphic
		/// </summary>
		public System.Drawing.Image Backlight;
		/// <summary>
		/// Barometer graphic
		/// </summary>
		public System.Drawing.Image Barometer;
		/// <summary>
		/// Basic graphic
		/// </summary>
		public System.Drawing.Image Basic;
		/// <summary>
		/// Calibration graphic
		/// </summary>
		public System.Drawing.Image Calibration;
		/// <summary>
		/// CalibrationHistory graphic
		/// </summary>
		public System.Drawing.Image CalibrationHistory;
		/// <summary>
		/// CalibrationReminder graphic
		/// </summary>
		public System.Drawing.Image CalibrationReminder;
		/// <summary>
		/// CANBus graphic
		/// </summary>
		public System.Drawing.Image CANBus;
		/// <summary>
		/// CANDiagnostics graphic
		/// </summary>
		public System.Drawing.Image CANDiagnostics;
		/// <summary>
		/// ChangeSupervisorPIN graphic
		/// </summary>
		public System.Drawing.Image ChangeSupervisorPIN;
		/// <summary>
		/// Communications graphic
		/// </summary>
		public System.Drawing.Image Communications;
		/// <summary>
		/// Contrast graphic
		/// </summary>
		public System.Drawing.Image Contrast;
		/// <summary>
		/// ControllerDiagnostics graphic
		/// </summary>
		public System.Drawing.Image ControllerDiagnostics;
		/// <summary>
		/// AlarmCondition graphic
		/// </summary>
		public System.Drawing.Image AlarmCondition;
		/// <summary>
		/// ControlSensorDiagnostics graphic
		/// </summary>
		public System.Drawing.Image ControlSensorDiagnostics;
		/// <summary>
		/// Clear graphic
		/// </summary>
		public System.Drawing.Image Clear;
		/// <summary>
		/// CurrentSetup graphic
		/// </summary>
		public System.Drawing.Image CurrentSetup;
		/// <summary>
		/// Delete graphic
		/// </summary>
		public System.Drawing.Image Delete;
		/// <summary>
		/// Diagnostics graphic
		/// </summary>
		public System.Drawing.Image Diagnostics;
		/// <summary>
		/// Display graphic
		/// </summary>
		public System.Drawing.Image Display;
		/// <summary>
		/// Divider graphic
		/// </summary>
		public System.Drawing.Image Divider;
		/// <summary>
		/// Escape2 graphic
		/// </summary>
		public System.Drawing.Image Escape2;
		/// <summary>
		/// FileSave graphic
		/// </summary>
		public System.Drawing.Image FileSave;
		/// <summary>
		/// FaultHistory graphic
		/// </summary>
		public System.Drawing.Image FaultHistory;
		/// <summary>
		/// GasHeadCorrection graphic
		/// </summary>
		public System.Drawing.Image GasHeadCorrection;
		/// <summary>
		/// GaugeMode graphic
		/// </summary>
		public System.Drawing.Image GaugeMode;
		/// <summary>
		/// GeneralDiagnostics graphic
		/// </summary>
		public System.Drawing.Image GeneralDiagnostics;
		/// <summary>
		/// GlobalSetup graphic
		/// </summary>
		public System.Drawing.Image GlobalSetup;
		/// <summary>
		/// HardwareBuild graphic
		/// </summary>
		public System.Drawing.Image HardwareBuild;
		/// <summary>
		/// History graphic
		/// </summary>
		public System.Drawing.Image History;
		/// <summary>
		/// Home graphic
		/// </summary>
		public System.Drawing.Image Home;
		/// <summary>
		/// IdleTimeout graphic
		/// </summary>
		public System.Drawing.Image IdleTimeout;
		/// <summary>
		/// IEEE488 graphic
		/// </summary>
		public System.Drawing.Image IEEE488;
		/// <summary>
		/// InLimits graphic
		/// </summary>
		public System.Drawing.Image InLimits;
		/// <summary>
		/// Instrument graphic
		/// </summary>
		public System.Drawing.Image Instrument;
		/// <summary>
		/// InstrumentAccuracy graphic
		/// </summary>
		public System.Drawing.Image InstrumentAccuracy;
		/// <summary>
		/// InstrumentAliasName graphic
		/// </summary>
		public System.Drawing.Image InstrumentAliasName;
		/// <summary>
		/// Language graphic
		/// </summary>
		public System.Drawing.Image Language;
		/// <summary>
		/// LeakTest graphic
		/// </summary>
		public System.Drawing.Image LeakTest;
		/// <summary>
		/// Lock graphic
		/// </summary>
		public System.Drawing.Image Lock;
		/// <summary>
		/// LocTasksk graphic
		/// </summary>
		public System.Drawing.Image LockTasks;
		/// <summary>
		/// LogicOutput graphic
		/// </summary>
		public System.Drawing.Image LogicOutput;
		/// <summary>
		/// MaxMin graphic
		/// </summary>
		public System.Drawing.Image MaxMin;
		/// <summary>
		/// Nudge graphic
		/// </summary>
		public System.Drawing.Image Nudge;
		/// <summary>
		/// NudgeRes graphic
		/// </summary>
		public System.Drawing.Image NudgeRes;
		/// <summary>
		/// PassiveMode graphic
		/// </summary>
		public System.Drawing.Image PassiveMode;
		/// <summary>
		/// Percentage graphic
		/// </summary>
		public System.Drawing.Image Percentage;
		/// <summary>
		/// PIN graphic
		/// </summary>
		public System.Drawing.Image PIN;
		/// <summary>
		/// PowerUp graphic
		/// </summary>
		public System.Drawing.Image PowerUp;
		/// <summary>
		/// Preset graphic
		/// </summary>
		public System.Drawing.Image Preset;
		/// <summary>
		/// Pressure graphic
		/// </summary>
		public System.Drawing.Image Pressure;
		/// <summary>
		/// PressureFilter graphic
		/// </summary>
		public System.Drawing.Image PressureFilter;
		/// <summary>
		/// Process graphic
		/// </summary>
		public System.Drawing.Image Process;
		/// <summary>
		/// ProtectiveVent graphic
		/// </summary>
		public System.Drawing.Image ProtectiveVent;
		/// <summary>
		/// Range graphic
		/// </summary>
		public System.Drawing.Image Range;
		/// <summary>
		/// RangeCompare graphic
		/// </summary>
		public System.Drawing.Image RangeCompare;
		/// <summary>
		/// RecallUserSetup graphic
		/// </summary>
		public System.Drawing.Image RecallUserSetup;
		/// <summary>
		/// ResetUseLog graphic
		/// </summary>
		public System.Drawing.Image ResetUseLog;
		/// <summary>
		/// Resolution graphic
		/// </summary>
		public System.Drawing.Image Resolution;
		/// <summary>
		/// RestoreAsShippedSettings graphic
		/// </summary>
		public System.Drawing.Image RestoreAsShippedSettings;
		/// <summary>
		/// RestoreSettings graphic
		/// </summary>
		public System.Drawing.Image RestoreSettings;
		/// <summary>
		/// RestoreSettings2 graphic
		/// </summary>
		public System.Drawing.Image RestoreSettings2;
		/// <summary>
		/// RS232 graphic
		/// </summary>
		public System.Drawing.Image RS232;
		/// <summary>
		/// RS232 Diagnostics graphic
		/// </summary>
		public System.Drawing.Image RS232Diagnostics;
		/// <summary>
		/// SaveAsShipped graphic
		/// </summary>
		public System.Drawing.Image SaveAsShipped;
		/// <summary>
		/// SaveRecallUserSetup graphic
		/// </summary>
		public System.Drawing.Image SaveRecallUserSetup;
		/// <summary>
		/// SaveUserSetup graphic
		/// </summary>
		public System.Drawing.Image SaveUserSetup;
		/// <summary>
		/// SCMCorrection graphic
		/// </summary>
		public System.Drawing.Image SCMCorrection;
		/// <summary>
		/// SCMFilter graphic
		/// </summary>
		public System.Drawing.Image SCMFilter;
		/// <summary>
		/// SCMZero graphic
		/// </summary>
		public System.Drawing.Image SCMZero;
		/// <summary>
		/// ScreenSaver graphic
		/// </summary>
		public System.Drawing.Image ScreenSaver;
		/// <summary>
		/// SelectRange graphic
		/// </summary>
		public System.Drawing.Image SelectRange;
		/// <summary>
		/// SensorCorrection graphic
		/// </summary>
		public System.Drawing.Image SensorCorrection;
		/// <summary>
		/// SetDate graphic
		/// </summary>
		public System.Drawing.Image SetDate;
		/// <summary>
		/// SetDateAndTime graphic
		/// </summary>
		public System.Drawing.Image SetDateAndTime;
		/// <summary>
		/// SetpointEnableDisable graphic
		/// </summary>
		public System.Drawing.Image SetpointEnableDisable;
		/// <summary>
		/// SetpointLimits graphic
		/// </summary>
		public System.Drawing.Image SetpointLimits;
		/// <summary>
		/// SetpointLower graphic
		/// </summary>
		public System.Drawing.Image SetpointLower;
		/// <summary>
		/// SetpointUpper graphic
		/// </summary>
		public System.Drawing.Image SetpointUpper;
		/// <summary>
		/// SetSerialNumber graphic
		/// </summary>
		public System.Drawing.Image SetSerialNumber;
		/// <summary>
		/// SetTime graphic
		/// </summary>
		public System.Drawing.Image SetTime;
		/// <summary>
		/// SetupZero graphic
		/// </summary>
		public System.Drawing.Image SetupZero;
		/// <summary>
		/// SlewLinear graphic
		/// </summary>
		public System.Drawing.Image SlewLinear;
		/// <summary>
		/// SlewRate1 graphic
		/// </summary>
		public System.Drawing.Image SlewRate1;
		/// <summary>
		/// SlewRateMaxRate graphic
		/// </summary>
		public System.Drawing.Image SlewRateMaxRate;
		/// <summary>
		/// SoftwareBuild graphic
		/// </summary>
		public System.Drawing.Image SoftwareBuild;
		/// <summary>
		/// SoftwareUpgrade graphic
		/// </summary>
		public System.Drawing.Image SoftwareUpgrade;
		/// <summary>
		/// SoftwareUpgradeHistory graphic
		/// </summary>
		public System.Drawing.Image SoftwareUpgradeHistory;
		/// <summary>
		/// SourceSensorCorrection graphic
		/// </summary>
		public System.Drawing.Image SourceSensorCorrection;
		/// <summary>
		/// SourceSensorDiagnostics graphic
		/// </summary>
		public System.Drawing.Image SourceSensorDiagnostics;
		/// <summary>
		/// Status graphic
		/// </summary>
		public System.Drawing.Image Status;
		/// <summary>
		/// StatusArea graphic
		/// </summary>
		public System.Drawing.Image StatusArea;
		/// <summary>
		/// SupervisorSetup graphic
		/// </summary>
		public System.Drawing.Image SupervisorSetup;
		/// <summary>
		/// SwitchTest graphic
		/// </summary>
		public System.Drawing.Image SwitchTest;
		/// <summary>
		/// Tare graphic
		/// </summary>
		public System.Drawing.Image Tare;
		/// <summary>
		/// Task graphic
		/// </summary>
		public System.Drawing.Image Task;
		/// <summary>
		/// TestProgram graphic
		/// </summary>
		public System.Drawing.Image TestProgram;
		/// <summary>
		/// TestProgramCopy graphic
		/// </summary>
		public System.Drawing.Image TestProgramCopy;
		/// <summary>
		/// TestprogramDelete graphic
		/// </summary>
		public System.Drawing.Image TestprogramDelete;
		/// <summary>
		/// TimedZero graphic
		/// </summary>
		public System.Drawing.Image TimedZero;
		/// <summary>
		/// Timeout graphic
		/// </summary>
		public System.Drawing.Image Timeout;
		/// <summary>
		/// IdleTimeout graphic
		/// </summary>
		public System.Drawing.Image TimeoutIdle;
		/// <summary>
		/// Units graphic
		/// </summary>
		public System.Drawing.Image Units;
		/// <summary>
		/// UseLog graphic
		/// </summary>
		public System.Drawing.Image UseLog;
		/// <summary>
		/// UseLogHistory graphic
		/// </summary>
		public System.Drawing.Image UseLogHistory;
		/// <summary>
		/// UserDefinedUnits graphic
		/// </summary>
		public System.Drawing.Image UserDefinedUnits;
		/// <summary>
		/// Zero graphic
		/// </summary>
		public System.Drawing.Image Zero;
		/// <summary>
		/// ZeroGrey graphic
		/// </summary>
		public System.Drawing.Image ZeroGrey;
		/// <summary>
		/// ZeroHistory graphic
		/// </summary>
		public System.Drawing.Image ZeroHistory;
		#endregion
		#region Message Images
		/// <summary>
		/// Asterisk graphic
		/// </summary>
		public System.Drawing.Image Asterisk;
		/// <summary>
		/// Error graphic
		/// </summary>
		public System.Drawing.Image Error;
		/// <summary>
		/// Exclamation graphic
		/// </summary>
		public System.Drawing.Image Exclamation;
		/// <summary>
		/// Hand graphic
		/// </summary>
		public System.Drawing.Image Hand;
		/// <summary>
		/// Information graphic
		/// </summary>
		public System.Drawing.Image Information;
		/// <summary>
		/// Question graphic
		/// </summary>
		public System.Drawing.Image Question;
		/// <summary>
		/// MBStop graphic
		/// </summary>
		private System.Drawing.Image MBStop;
		/// <summary>
		/// Wait graphic
		/// </summary>
		private System.Drawing.Image Wait;
		/// <summary>
		/// Warning graphic
		/// </summary>
		public System.Drawing.Image Warning;
		#endregion
		#region Process Images
		/// <summary>
		/// AltDatumProcess graphic
		/// </summary>
		private System.Drawing.Image AltDatumProcess;
		/// <summary>
		/// Alarm1 graphic
		/// </summary>
		private System.Drawing.Image Alarm1;
		/// <summary>
		/// Alarm2 graphic
		/// </summary>
		private System.Drawing.Image Alarm2;
		/// <summary>
		/// Compare graphic
		/// </summary>
		private System.Drawing.Image Compare;
		/// <summary>
		/// CompareProcess graphic
		/// </summary>
		private System.Drawing.Image CompareProcess;
		/// <summary>
		/// AZ graphic
		/// </summary>
		private System.Drawing.Image AZ;
		/// <summary>
		/// HeadCorrection graphic
		/// </summary>
		private System.Drawing.Image HeadCorrection;
		/// <summary>
		/// Linear graphic
		/// </summary>
		private System.Drawing.Image Linear;
		/// <summary>
		/// MaxRate graphic
		/// </summary>
		private System.Drawing.Image MaxRate;
		/// <summary>
		/// Percent graphic
		/// </summary>
		private System.Drawing.Image Percent;
		/// <summary>
		/// PressureFilter graphic
		/// </summary>
		private System.Drawing.Image PressureFilterProcess;
		/// <summary>
		/// Process graphic
		/// </summary>
		private System.Drawing.Image ProcessProcess;
		/// <summary>
		/// SCMFilter graphic
		/// </summary>
		private System.Drawing.Image SCMFilterElec;
		/// <summary>
		/// TareProcess graphic
		/// </summary>
		private System.Drawing.Image TareProcess;
		/// <summary>
		/// TZ graphic
		/// </summary>
		private System.Drawing.Image TZ;

		// Communication status icons
		private System.Drawing.Image ethernet_red;
		/// <summary>
		/// Both ethernet status icons are read from the process-icon folder.
		/// </summary>
		private System.Drawing.Image ethernet_green;

		// Datalog
		private System.Drawing.Image DatalogPlayback;
		private System.Drawing.Image DatalogEvent;
		private System.Drawing.Image DatalogPeriodic;
		private System.Drawing.Image DatalogSwitchClose;
		private System.Drawing.Image DatalogSwitchOpen;
		private System.Drawing.Image DatalogThresholdNeg;
		private System.Drawing.Image DatalogThresholdPos;
		private System.Drawing.Image DatalogTime;
		private System.Drawing.Image DatalogReadingTaken;

		/// <summary>
		/// The blank process icon is read from the process-icon folder under the key "blankIcon".
		/// </summary>
		private System.Drawing.Image BlankProcessIcon;

		// Playback
		private System.Drawing.Image StoreReading;
		private System.Drawing.Image PlaybackFwd;
		private System.Drawing.Image PlaybackBack;
		private System.Drawing.Image FormClose;
		private System.Drawing.Image ShowAxes;
		#endregion
		#region Misc Images
		private System.Drawing.Image Backspace;
		private System.Drawing.Image MoreParametersUp;
		private System.Drawing.Image MoreParametersDown;
		/// <summary>
		/// Copy is public, while the other Misc images are private. Callers can read the cached
		/// field directly, but it stays null until GetCopy has run once.
		/// </summary>
		public System.Drawing.Image Copy;
		#endregion
		#region SWT Images
		/// <summary>
		/// SwitchOpenLight graphic
		/// </summary>
		private System.Drawing.Image SwitchOpenLight;
		/// <summary>
		/// SwitchOpenDark graphic
		/// </summary>
		private System.Drawing.Image SwitchOpenDark;
		/// <summary>
		/// SwitchClosedLight graphic
		/// </summary>
		private System.Drawing.Image SwitchClosedLight;
		/// <summary>
		/// SwitchClosedDark graphic
		/// </summary>
		private System.Drawing.Image SwitchClosedDark;
		#endregion

		/// <summary>
		/// Builds one loader per embedded-resource folder. Each loader gets a folder prefix ending
		/// in a dot and the ".png" suffix, and the getters below pass only the bare resource name.
		/// Creating the loaders loads no pictures; each picture is read on first request.
		/// </summary>
		public LoadImages()
		{
			// Assign short-cut variables with corresponding NameSpaces
			this.riButtonImages = new ResourceImage("DPI.ImagesPng.ButtonImages.", ".png");
			this.riButtonBorders = new ResourceImage("DPI.ImagesPng.ButtonBorders.", ".png");
			this.riMenu = new ResourceImage("DPI.ImagesPng.MenuIcons.", ".png");
			this.riMessage = new ResourceImage("DPI.ImagesPng.MessageBoxIcons.", ".png");
			this.riProcess = new ResourceImage("DPI.ImagesPng.ProcessIconImages.", ".png");
			this.riSWT = new ResourceImage("DPI.ImagesPng.SWTImages.", ".png");
			this.riMisc = new ResourceImage("DPI.ImagesPng.Misc.", ".png");
		}

		#region Button Borders
		/// <summary>
		/// Return Alpha-Up image
		/// </summary>
		public System.Drawing.Image GetAlphaUp()
		{
			// Every getter follows this pattern. A null field means "not loaded yet", so the first
			// call loads the picture and later calls return the same cached instance. The public
			// image fields can be assigned from outside; setting one to null makes the next call
			// load the picture again.
			if(this.AlphaUp == null)
				this.AlphaUp = riButtonBorders.LoadBitmapResource("AlphaUp");
			return this.AlphaUp;
		}

		/// <summary>
		/// Return Alpha-Down image
		/// </summary>
		public System.Drawing.Image GetAlphaDown()
		{
			if(this.AlphaDown == null)
				this.AlphaDown = riButtonBorders.LoadBitmapResource("AlphaDown");
			return this.AlphaDown;
		}

		/// <summary>
		/// Return BackspaceAndPlusMinus-Up image
		/// </summary>
		public System.Drawing.Image GetBackspaceAndPlusMinusUp()
		{
			if(this.BackspaceAndPlusMinusUp == null)
				this.BackspaceAndPlusMinusUp = riButtonBorders.LoadBitmapResource("BackspaceAndPlusMinusUp");
			return this.BackspaceAndPlusMinusUp;
		}

		/// <summary>
		/// Return BackspaceAndPlusMinus-Down image
		/// </summary>
		public System.Drawing.Image GetBackspaceAndPlusMinusDown()
		{
			if(this.BackspaceAndPlusMinusDown == null)
				this.BackspaceAndPlusMinusDown = riButtonBorders.LoadBitmapResource("BackspaceAndPlusMinusDown");
			return this.BackspaceAndPlusMinusDown;
		}

		/// <summary>
		/// Return Barograph-Up image
		/// </summary>
		public System.Drawing.Image GetBarographUp()
		{
			if(this.BarographUp == null)
				this.BarographUp = riButtonBorders.LoadBitmapResource("BarographUp");
			return this.BarographUp;
		}

		/// <summary>
		/// Return Barograph-Down image
		/// </summary>
		public System.Drawing.Image GetBarographDown()
		{
			if(this.BarographDown == null)
				this.BarographDown = riButtonBorders.LoadBitmapResource("BarographDown");
			return this.BarographDown;
		}

		/// <summary>
		/// Return Effort-Down image
		/// </summary>
		public System.Drawing.Image GetEffortDown()
		{
			if(this.EffortDown == null)
				this.EffortDown = riButtonBorders.LoadBitmapResource("EffortDown");
			return this.EffortDown;
		}

		/// <summary>
		/// Return Effort-Up image
		/// </summary>
		public System.Drawing.Image GetEffortUp()
		{
			if(this.EffortUp == null)
				this.EffortUp = riButtonBorders.LoadBitmapResource("EffortUp");
			return this.EffortUp;
		}

		/// <summary>
		/// Return LeakTest-Down image
		/// </summary>
		public System.Drawing.Image GetLeakTestDown()
		{
			if(this.LeakTestDown == null)
				this.LeakTestDown = riButtonBorders.LoadBitmapResource("LeakTestDown");
			return this.LeakTestDown;
		}

		/// <summary>
		/// Return LeakTest-Up image
		/// </summary>
		public System.Drawing.Image GetLeakTestUp()
		{
			if(this.LeakTestUp == null)
				this.LeakTestUp = riButtonBorders.LoadBitmapResource("LeakTestUp");
			return this.LeakTestUp;
		}

		/// <summary>
		/// Return Measure-Down image
		/// </summary>
		public System.Drawing.Image GetMeasureDown()
		{
			if(this.MeasureDown == null)
				this.MeasureDown = riButtonBorders.LoadBitmapResource("MeasureDown");
			return this.MeasureDown;
		}

		/// <summary>
		/// Return Measure-Up image
		/// </summary>
		public System.Drawing.Image GetMeasureUp()
		{
			if(this.MeasureUp == null)
				this.MeasureUp = riButtonBorders.LoadBitmapResource("MeasureUp");
			return this.MeasureUp;
		}

		/// <summary>
		/// Return Menu-Down image
		/// </summary>
		public System.Drawing.Image GetMenuDown()
		{
			if(this.MenuDown == null)
				this.MenuDown = riButtonBorders.LoadBitmapResource("MenuDown");
			return this.MenuDown;
		}

		/// <summary>
		/// Return Menu-Up image
		/// </summary>
		public System.Drawing.Image GetMenuUp()
		{
			if(this.MenuUp == null)
				this.MenuUp = riButtonBorders.LoadBitmapResource("MenuUp");
			return this.MenuUp;
		}

		/// <summary>
		/// Return Message-Down image
		/// </summary>
		public System.Drawing.Image GetMessageDown()
		{
			if(this.MessageDown == null)
				this.MessageDown = riButtonBorders.LoadBitmapResource("MessageDown");
			return this.MessageDown;
		}

		/// <summary>
		/// Return Message-Up image
		/// </summary>
		public System.Drawing.Image GetMessageUp()
		{
			if(this.MessageUp == null)
				this.MessageUp = riButtonBorders.LoadBitmapResource("MessageUp");
			return this.MessageUp;
		}

		/// <summary>
		/// Return ModifyParameter-Down image
		/// </summary>
		public System.Drawing.Image GetModifyParameterDown()
		{
			if(this.ModifyParameterDown == null)
				this.ModifyParameterDown = riButtonBorders.LoadBitmapResource("ModifyParameterDown");
			return this.ModifyParameterDown;
		}

		/// <summary>
		/// Return ModifyParameter-Up image
		/// </summary>
		public System.Drawing.Image GetModifyParameterUp()
		{
			if(this.ModifyParameterUp == null)
				this.ModifyParameterUp = riButtonBorders.LoadBitmapResource("ModifyParameterUp");
			return this.ModifyParameterUp;
		}

		/// <summary>
		/// Return Numeral-Down image
		/// </summary>
		public System.Drawing.Image GetNumeralDown()
		{
			if(this.NumeralDown == null)
				this.NumeralDown = riButtonBorders.LoadBitmapResource("NumeralDown");
			return this.NumeralDown;
		}

		/// <summary>
		/// Return Numeral-Up image
		/// </summary>
		public System.Drawing.Image GetNumeralUp()
		{
			if(this.NumeralUp == null)
				this.NumeralUp = riButtonBorders.LoadBitmapResource("NumeralUp");
			return this.NumeralUp;
		}

		/// <summary>
		/// Return ScrollParameter-Down image
		/// </summary>
		public System.Drawing.Image GetScrollParameterDown()
		{
			if(this.ScrollParameterDown == null)
				this.ScrollParameterDown = riButtonBorders.LoadBitmapResource("ScrollParameterDown");
			return this.ScrollParameterDown;
		}

		/// <summary>
		/// Return ScrollParameter-Up image
		/// </summary>
		public System.Drawing.Image GetScrollParameterUp()
		{
			if(this.ScrollParameterUp == null)
				this.ScrollParameterUp = riButtonBorders.LoadBitmapResource("ScrollParameterUp");
			return this.ScrollParameterUp;
		}

		/// <summary>
		/// Return Setpoint-Down image
		/// </summary>
		public System.Drawing.Image GetSetpointDown()
		{
			if(this.SetpointDown == null)
				this.SetpointDown = riButtonBorders.LoadBitmapResource("SetpointDown");
			return this.SetpointDown;
		}

		/// <summary>
		/// Return SetpointEntry-Down image
		/// </summary>
		public System.Drawing.Image GetSetpointEntryDown()
		{
			if(this.SetpointEntryDown == null)
				this.SetpointEntryDown = riButtonBorders.LoadBitmapResource("SetpointEntryDown");
			return this.SetpointEntryDown;
		}

		/// <summary>
		/// Return SetpointEntry-Up image
		/// </summary>
		public System.Drawing.Image GetSetpointEntryUp()
		{
			if(this.SetpointEntryUp == null)
				this.SetpointEntryUp = riButtonBorders.LoadBitmapResource("SetpointEntryUp");
			return this.SetpointEntryUp;
		}

		/// <summary>
		/// Return Setpoint-Up image
		/// </summary>
		public System.Drawing.Image GetSetpointUp()
		{
			if(this.SetpointUp == null)
				this.SetpointUp = riButtonBorders.LoadBitmapResource("SetpointUp");
			return this.SetpointUp;
		}

		/// <summary>
		/// Return StartTestEnd-Down image
		/// </summary>
		public System.Drawing.Image GetStartTestEndDown()
		{
			if(this.StartTestEndDown == null)
				this.StartTestEndDown = riButtonBorders.LoadBitmapResource("StartTestEndDown");
			return this.StartTestEndDown;
		}

		/// <summary>
		/// Return StartTestEnd-Up image
		/// </summary>
		public System.Drawing.Image GetStartTestEndUp()
		{
			if(this.StartTestEndUp == null)
				this.StartTestEndUp = riButtonBorders.LoadBitmapResource("StartTestEndUp");
			return this.StartTestEndUp;
		}

		/// <summary>
		/// Return StopRun-Down image
		/// </summary>
		public System.Drawing.Image GetStopRunDown()
		{
			if(this.StopRunDown == null)
				this.StopRunDown = riButtonBorders.LoadBitmapResource("StopRunDown");
			return this.StopRunDown;
		}

		/// <summary>
		/// Return StopRun-Up image
		/// </summary>
		public System.Drawing.Image GetStopRunUp()
		{
			if(this.StopRunUp == null)
				this.StopRunUp = riButtonBorders.LoadBitmapResource("StopRunUp");
			return this.StopRunUp;
		}

		/// <summary>
		/// Return TextEntry-Down image
		/// </summary>
		public System.Drawing.Image GetTextEntryDown()
		{
			if(this.TextEntryDown == null)
				this.TextEntryDown = riButtonBorders.LoadBitmapResource("TextEntryDown");
			return this.TextEntryDown;
		}

		/// <summary>
		/// Return TextEntry-Up image
		/// </summary>
		public System.Drawing.Image GetTextEntryUp()
		{
			if(this.TextEntryUp == null)
				this.TextEntryUp = riButtonBorders.LoadBitmapResource("TextEntryUp");
			return this.TextEntryUp;
		}
		#endregion

		#region Button Images
		/// <summary>
		/// Return DownArrow image
		/// </summary>
		public System.Drawing.Image GetDownArrow()
		{
			if(this.DownArrow == null)
				this.DownArrow = riButtonImages.LoadBitmapResource("DownArrow");
			return this.DownArrow;
		}

		/// <summary>
		/// Return LeftArrow image
		/// </summary>
		public System.Drawing.Image GetLeftArrow()
		{
			if(this.LeftArrow == null)
				this.LeftArrow = riButtonImages.LoadBitmapResource("LeftArrow");
			return this.LeftArrow;
		}

		/// <summary>
		/// Return LeftArrowGrey image
		/// </summary>
		public System.Drawing.Image GetLeftArrowGrey()
		{
			if(this.LeftArrowGrey == null)
				this.LeftArrowGrey = riButtonImages.LoadBitmapResource("LeftArrowGrey");
			return this.LeftArrowGrey;
		}

		/// <summary>
		/// Return Retry image
		/// </summary>
		public System.Drawing.Image GetRetry()
		{
			if(this.Retry == null)
				this.Retry = riButtonImages.LoadBitmapResource("retry");
			return this.Retry;
		}

		/// <summary>
		/// Return RightArrow image
		/// </summary>
		public System.Drawing.Image GetRightArrow()
		{
			if(this.RightArrow == null)
				this.RightArrow = riButtonImages.LoadBitmapResource("RightArrow");
			return this.RightArrow;
		}

		/// <summary>
		/// Return RightArrowGrey image
		/// </summary>
		public System.Drawing.Image GetRightArrowGrey()
		{
			if(this.RightArrowGrey == null)
				this.RightArrowGrey = riButtonImages.LoadBitmapResource("RightArrowGrey");
			return this.RightArrowGrey;
		}

		/// <summary>
		/// Return Run image
		/// </summary>
		public System.Drawing.Image GetRun()
		{
			if(this.Run == null)
				this.Run = riButtonImages.LoadBitmapResource("Run");
			return this.Run;
		}

		/// <summary>
		/// Return RunGrey image
		/// </summary>
		public System.Drawing.Image GetRunGrey()
		{
			if(this.RunGrey == null)
				this.RunGrey = riButtonImages.LoadBitmapResource("RunGrey");
			return this.RunGrey;
		}

		/// <summary>
		/// Return Start image
		/// </summary>
		public System.Drawing.Image GetStart()
		{
			if(this.Start == null)
				this.Start = riButtonImages.LoadBitmapResource("Start");
			return this.Start;
		}

		/// <summary>
		/// Return StartGrey image
		/// </summary>
		public System.Drawing.Image GetStartGrey()
		{
			if(this.StartGrey == null)
				this.StartGrey = riButtonImages.LoadBitmapResource("StartGrey");
			return this.StartGrey;
		}

		/// <summary>
		/// Return Step image
		/// </summary>
		public System.Drawing.Image GetStep()
		{
			if(this.Step == null)
				this.Step = riButtonImages.LoadBitmapResource("Step");
			return this.Step;
		}

		/// <summary>
		/// Return StepGrey image
		/// </summary>
		public System.Drawing.Image GetStepGrey()
		{
			if(this.StepGrey == null)
				this.StepGrey = riButtonImages.LoadBitmapResource("StepGrey");
			return this.StepGrey;
		}

		/// <summary>
		/// Return Stop image
		/// </summary>
		public System.Drawing.Image GetStop()
		{
			if(this.Stop == null)
				this.Stop = riButtonImages.LoadBitmapResource("Stop");
			return this.Stop;
		}

		/// <summary>
		/// Return StopGrey image
		/// </summary>
		public System.Drawing.Image GetStopGrey()
		{
			if(this.StopGrey == null)
				this.StopGrey = riButtonImages.LoadBitmapResource("StopGrey");
			return this.StopGrey;
		}

		/// <summary>
		/// Return UpArrow image
		/// </summary>
		public System.Drawing.Image GetUpArrow()
		{
			if(this.UpArrow == null)
				this.UpArrow = riButtonImages.LoadBitmapResource("UpArrow");
			return this.UpArrow;
		}
		#endregion
		#region Menu Images
		/// <summary>
		/// Return ActiveMode image
		/// </summary>
		public System.Drawing.Image GetActiveMode()
		{
			if(this.ActiveMode == null)
				this.ActiveMode = riMenu.LoadBitmapResource("ActiveMode");
			return this.ActiveMode;
		}

		/// <summary>
		/// Return Aeronautical image
		/// </summary>
		public System.Drawing.Image GetAeronautical()
		{
			if(this.Aeronautical == null)
				this.Aeronautical = riMenu.LoadBitmapResource("Aeronautical");
			return this.Aeronautical;
		}

		/// <summary>
		/// Return Alarms_ORG image
		/// </summary>
		public System.Drawing.Image GetAlarms_ORG()
		{
			if(this.Alarms_ORG == null)
				this.Alarms_ORG = riMenu.LoadBitmapResource("Alarms_ORG");
			return this.Alarms_ORG;
		}

		/// <summary>
		/// Return Alarms image
		/// </summary>
		public System.Drawing.Image GetAlarms()
		{
			if(this.Alarms == null)
				this.Alarms = riMenu.LoadBitmapResource("Alarms");
			return this.Alarms;
		}

		/// <summary>
		/// Return AllUnits image
		/// </summary>
		public System.Drawing.Image GetAllUnits()
		{
			if(this.AllUnits == null)
				this.AllUnits = riMenu.LoadBitmapResource("AllUnits");
			return this.AllUnits;
		}

		/// <summary>
		/// Return AnalogueOutputCorrection image
		/// </summary>
		public System.Drawing.Image GetAnalogueOutputCorrection()
		{
			if(this.AnalogueOutputCorrection == null)
				this.AnalogueOutputCorrection = riMenu.LoadBitmapResource("AnalogueOutputCorrection");
			return this.AnalogueOutputCorrection;
		}

		/// <summary>
		/// Return AnalogueOutputSetup image
		/// </summary>
		public System.Drawing.Image GetAnalogueOutputSetup()
		{
			if(this.AnalogueOutputSetup == null)
				this.AnalogueOutputSetup = riMenu.LoadBitmapResource("AnalogueOutputSetup");
			return this.AnalogueOutputSetup;
		}

		/// <summary>
		/// Return AnalogueOutputZero image
		/// </summary>
		public System.Drawing.Image GetAnalogueOutputZero()
		{
			if(this.AnalogueOutputZero == null)
				this.AnalogueOutputZero = riMenu.LoadBitmapResource("AnalogueOutputZero");
			return this.AnalogueOutputZero;
		}

		/// <summary>
		/// Return AreaOfUse image
		/// </summary>
		public System.Drawing.Image GetAreaOfUse()
		{
			if(this.AreaOfUse == null)
				this.AreaOfUse = riMenu.LoadBitmapResource("AreaOfUse");
			return this.AreaOfUse;
		}

		/// <summary>
		/// Return AudioVolume image
		/// </summary>
		public System.Drawing.Image GetAudioVolume()
		{
			if(this.AudioVolume == null)
				this.AudioVolume = riMenu.LoadBitmapResource("AudioVolume");
			return this.AudioVolume;
		}

		/// <summary>
		/// Return AutoRange image
		/// </summary>
		public System.Drawing.Image GetAutoRange()
		{
			if(this.AutoRange == null)
				this.AutoRange = riMenu.LoadBitmapResource("AutoRange");
			return this.AutoRange;
		}

		/// <summary>
		/// Return AutoZero image
		/// </summary>
		public System.Drawing.Image GetAutoZero()
		{
			if(this.AutoZero == null)
				this.AutoZero = riMenu.LoadBitmapResource("AutoZero");
			return this.AutoZero;
		}

		/// <summary>
		/// Return Backlight image
		/// </summary>
		public System.Drawing.Image GetBacklight()
		{
			if(this.Backlight == null)
				this.Backlight = riMenu.LoadBitmapResource("Backlight");
			return this.Backlight;
		}

		/// <summary>
		/// Return Barometer image
		/// </summary>
		public System.Drawing.Image GetBarometer()
		{
			if(this.Barometer == null)
				this.Barometer = riMenu.LoadBitmapResource("Barometer");
			return this.Barometer;
		}

		/// <summary>
		/// Return Basic image
		/// </summary>
		public System.Drawing.Image GetBasic()
		{
			if(this.Basic == null)
				this.Basic = riMenu.LoadBitmapResource("Basic");
			return this.Basic;
		}

		/// <summary>
		/// Return Calibration image
		/// </summary>
		public System.Drawing.Image GetCalibration()
		{
			if(this.Calibration == null)
				this.Calibration = riMenu.LoadBitmapResource("Calibration");
			return this.Calibration;
		}

		/// <summary>
		/// Return CalibrationHistory image
		/// </summary>
		public System.Drawing.Image GetCalibrationHistory()
		{
			if(this.CalibrationHistory == null)
				this.CalibrationHistory = riMenu.LoadBitmapResource("CalibrationHistory");
			return this.CalibrationHistory;
		}

		/// <summary>
		/// Return CalibrationReminder image
		/// </summary>
		public System.Drawing.Image GetCalibrationReminder()
		{
			if(this.CalibrationReminder == null)
				this.CalibrationReminder = riMenu.LoadBitmapResource("CalibrationReminder");
			return this.CalibrationReminder;
		}

		/// <summary>
		/// Return CANBus image
		/// </summary>
		public System.Drawing.Image GetCANBus()
		{
			if(this.CANBus == null)
				this.CANBus = riMenu.LoadBitmapResource("CANBus");
			return this.CANBus;
		}

		/// <summary>
		/// Return CANDiagnostics image
		/// </summary>
		public System.Drawing.Image GetCANDiagnostics()
		{
			if(this.CANDiagnostics == null)
				this.CANDiagnostics = riMenu.LoadBitmapResource("CANDiagnostics");
			return this.CANDiagnostics;
		}

		/// <summary>
		/// Return ChangeSupervisorPIN image
		/// </summary>
		public System.Drawing.Image GetChangeSupervisorPIN()
		{
			if(this.ChangeSupervisorPIN == null)
				this.ChangeSupervisorPIN = riMenu.LoadBitmapResource("ChangeSupervisorPIN");
			return this.ChangeSupervisorPIN;
		}

		/// <summary>
		/// Return Communications image
		/// </summary>
		public System.Drawing.Image GetCommunications()
		{
			if(this.Communications == null)
				this.Communications = riMenu.LoadBitmapResource("Communications");
			return this.Communications;
		}

		/// <summary>
		/// Return Contrast image
		/// </summary>
		public System.Drawing.Image GetContrast()
		{
			if(this.Contrast == null)
				this.Contrast = riMenu.LoadBitmapResource("Contrast");
			return this.Contrast;
		}

		/// <summary>
		/// Return ControllerDiagnostics image
		/// </summary>
		public System.Drawing.Image GetControllerDiagnostics()
		{
			if(this.ControllerDiagnostics == null)
				this.ControllerDiagnostics = riMenu.LoadBitmapResource("ControllerDiagnostics");
			return this.ControllerDiagnostics;
		}

		/// <summary>
		/// Return AlarmCondition image
		/// </summary>
		public System.Drawing.Image GetAlarmCondition()
		{
			if(this.AlarmCondition == null)
				this.AlarmCondition = riProcess.LoadBitmapResource("alarm-1");
			return this.AlarmCondition;
		}

		/// <summary>
		/// Return ControlSensorDiagnostics image
		/// </summary>
		public System.Drawing.Image GetControlSensorDiagnostics()
		{
			if(this.ControlSensorDiagnostics == null)
				this.ControlSensorDiagnostics = riMenu.LoadBitmapResource("ControlSensorDiagnostics");
			return this.ControlSensorDiagnostics;
		}

		/// <summary>
		/// Return Clear image
		/// </summary>
		public System.Drawing.Image GetClear()
		{
			if(this.Clear == null)
				this.Clear = riMenu.LoadBitmapResource("Clear");
			return this.Clear;
		}

		/// <summary>
		/// Return CurrentSetup image
		/// </summary>
		public System.Drawing.Image GetCurrentSetup()
		{
			if(this.CurrentSetup == null)
				this.CurrentSetup = riMenu.LoadBitmapResource("CurrentSetup");
			return this.CurrentSetup;
		}

		/// <summary>
		/// Return Delete image
		/// </summary>
		public System.Drawing.Image GetDelete()
		{
			if(this.Delete == null)
				this.Delete = riMenu.LoadBitmapResource("Delete");
			return this.Delete;
		}

		/// <summary>
		/// Return Diagnostics image
		/// </summary>
		public System.Drawing.Image GetDiagnostics()
		{
			if(this.Diagnostics == null)
				this.Diagnostics = riMenu.LoadBitmapResource("Diagnostics");
			return this.Diagnostics;
		}

		/// <summary>
		/// Return Display image
		/// </summary>
		public System.Drawing.Image GetDisplay()
		{
			if(this.Display == null)
				this.Display = riMenu.LoadBitmapResource("Display");
			return this.Display;
		}

		/// <summary>
		/// Return Divider image
		/// </summary>
		public System.Drawing.Image GetDivider()
		{
			if(this.Divider == null)
				this.Divider = riMenu.LoadBitmapResource("Divider");
			return this.Divider;
		}

		/// <summary>
		/// Return Escape2 image
		/// </summary>
		public System.Drawing.Image GetEscape2()
		{
			if(this.Escape2 == null)
				this.Escape2 = riMenu.LoadBitmapResource("Escape2");
			return this.Escape2;
		}

		/// <summary>
		/// Return FileSave image
		/// </summary>
		public System.Drawing.Image GetFileSave()
		{
			if(this.FileSave == null)
				this.FileSave = riMenu.LoadBitmapResource("FileSave");
			return this.FileSave;
		}

		/// <summary>
		/// Return FaultHistory image
		/// </summary>
		public System.Drawing.Image GetFaultHistory()
		{
			if(this.FaultHistory == null)
				this.FaultHistory = riMenu.LoadBitmapResource("FaultHistory");
			return this.FaultHistory;
		}

		/// <summary>
		/// Return GasHeadCorrection image
		/// </summary>
		public System.Drawing.Image GetGasHeadCorrection()
		{
			if(this.GasHeadCorrection == null)
				this.GasHeadCorrection = riMenu.LoadBitmapResource("GasHeadCorrection");
			return this.GasHeadCorrection;
		}

		/// <summary>
		/// Return GaugeMode image
		/// </summary>
		public System.Drawing.Image GetGaugeMode()
		{
			if(this.GaugeMode == null)
				this.GaugeMode = riMenu.LoadBitmapResource("GaugeMode");
			return this.GaugeMode;
		}

		/// <summary>
		/// Return GeneralDiagnostics image
		/// </summary>
		public System.Drawing.Image GetGeneralDiagnostics()
		{
			if(this.GeneralDiagnostics == null)
				this.GeneralDiagnostics = riMenu.LoadBitmapResource("GeneralDiagnostics");
			return this.GeneralDiagnostics;
		}

		/// <summary>
		/// Return GlobalSetup image
		/// </summary>
		public System.Drawing.Image GetGlobalSetup()
		{
			if(this.GlobalSetup == null)
				this.GlobalSetup = riMenu.LoadBitmapResource("GlobalSetup");
			return this.GlobalSetup;
		}

		/// <summary>
		/// Return HardwareBuild image
		/// </summary>
		public System.Drawing.Image GetHardwareBuild()
		{
			if(this.HardwareBuild == null)
				this.HardwareBuild = riMenu.LoadBitmapResource("HardwareBuild");
			return this.HardwareBuild;
		}

		/// <summary>
		/// Return History image
		/// </summary>
		public System.Drawing.Image GetHistory()
		{
			if(this.History == null)
				this.History = riMenu.LoadBitmapResource("History");
			return this.History;
		}

		/// <summary>
		/// Return Home image
		/// </summary>
		public System.Drawing.Image GetHome()
		{
			if(this.Home == null)
				this.Home = riMenu.LoadBitmapResource("Home");
			return this.Home;
		}

		/// <summary>
		/// Return IdleTimeout image
		/// </summary>
		public System.Drawing.Image GetIdleTimeout()
		{
			if(this.IdleTimeout == null)
				this.IdleTimeout = riMenu.LoadBitmapResource("IdleTimeout");
			return this.IdleTimeout;
		}

		/// <summary>
		/// Return IEEE488 image
		/// </summary>
		public System.Drawing.Image GetIEEE488()
		{
			if(this.IEEE488 == null)
				this.IEEE488 = riMenu.LoadBitmapResource("IEEE488");
			return this.IEEE488;
		}

		/// <summary>
		/// Return InLimits image
		/// </summary>
		public System.Drawing.Image GetInLimits()
		{
			if(this.InLimits == null)
				this.InLimits = riMenu.LoadBitmapResource("InLimits");
			return this.InLimits;
		}

		/// <summary>
		/// Return Instrument image
		/// </summary>
		public System.Drawing.Image GetInstrument()
		{
			if(this.Instrument == null)
				this.Instrument = riMenu.LoadBitmapResource("Instrument");
			return this.Instrument;
		}

		/// <summary>
		/// Return InstrumentAccuracy image
		/// </summary>
		public System.Drawing.Image GetInstrumentAccuracy()
		{
			if(this.InstrumentAccuracy == null)
				this.InstrumentAccuracy = riMenu.LoadBitmapResource("InstrumentAccuracy");
			return this.InstrumentAccuracy;
		}

		/// <summary>
		/// Return InstrumentAliasName image
		/// </summary>
		public System.Drawing.Image GetInstrumentAliasName()
		{
			if(this.InstrumentAliasName == null)
				this.InstrumentAliasName = riMenu.LoadBitmapResource("InstrumentAliasName");
			return this.InstrumentAliasName;
		}

		/// <summary>
		/// Return Language image
		/// </summary>
		public System.Drawing.Image GetLanguage()
		{
			if(this.Language == null)
				this.Language = riMenu.LoadBitmapResource("Language");
			return this.Language;
		}

		/// <summary>
		/// Return LeakTest image
		/// </summary>
		public System.Drawing.Image GetLeakTest()
		{
			if(this.LeakTest == null)
				this.LeakTest = riMenu.LoadBitmapResource("LeakTest");
			return this.LeakTest;
		}

		/// <summary>
		/// Return Lock image
		/// </summary>
		public System.Drawing.Image GetLock()
		{
			if(this.Lock == null)
				this.Lock = riMenu.LoadBitmapResource("Lock");
			return this.Lock;
		}

		/// <summary>
		/// Return LockTasks image
		/// </summary>
		public System.Drawing.Image GetLockTasks()
		{
			if(this.LockTasks == null)
				this.LockTasks = riMenu.LoadBitmapResource("LockTasks");
			return this.LockTasks;
		}

		/// <summary>
		/// Return LogicOutput image
		/// </summary>
		public System.Drawing.Image GetLogicOutput()
		{
			if(this.LogicOutput == null)
				this.LogicOutput = riMenu.LoadBitmapResource("LogicOutput");
			return this.LogicOutput;
		}

		/// <summary>
		/// Return MaxMin image
		/// </summary>
		public System.Drawing.Image GetMaxMin()
		{
			if(this.MaxMin == null)
				this.MaxMin = riMenu.LoadBitmapResource("MaxMin");
			return this.MaxMin;
		}

		/// <summary>
		/// Return Nudge image
		/// </summary>
		public System.Drawing.Image GetNudge()
		{
			if(this.Nudge == null)
				this.Nudge = riMenu.LoadBitmapResource("Nudge");
			return this.Nudge;
		}

		/// <summary>
		/// Return NudgeRes image
		/// </summary>
		public System.Drawing.Image GetNudgeRes()
		{
			if(this.NudgeRes == null)
				this.NudgeRes = riMenu.LoadBitmapResource("NudgeRes");
			return this.NudgeRes;
		}

		/// <summary>
		/// Return PassiveMode image
		/// </summary>
		public System.Drawing.Image GetPassiveMode()
		{
			if(this.PassiveMode == null)
				this.PassiveMode = riMenu.LoadBitmapResource("PassiveMode");
			return this.PassiveMode;
		}

		/// <summary>
		/// Return Percentage image
		/// </summary>
		public System.Drawing.Image GetPercentage()
		{
			if(this.Percentage == null)
				this.Percentage = riMenu.LoadBitmapResource("Percentage");
			return this.Percentage;
		}

		/// <summary>
		/// Return PIN image
		/// </summary>
		public System.Drawing.Image GetPIN()
		{
			if(this.PIN == null)
				this.PIN = riMenu.LoadBitmapResource("PIN");
			return this.PIN;
		}

		/// <summary>
		/// Return PowerUp image
		/// </summary>
		public System.Drawing.Image GetPowerUp()
		{
			if(this.PowerUp == null)
				this.PowerUp = riMenu.LoadBitmapResource("PowerUp");
			return this.PowerUp;
		}

		/// <summary>
		/// Return Preset image
		/// </summary>
		public System.Drawing.Image GetPreset()
		{
			if(this.Preset == null)
				this.Preset = riMenu.LoadBitmapResource("Preset");
			return this.Preset;
		}

		/// <summary>
		/// Return Pressure image
		/// </summary>
		public System.Drawing.Image GetPressure()
		{
			if(this.Pressure == null)
				this.Pressure = riMenu.LoadBitmapResource("Pressure");
			return this.Pressure;
		}

		/// <summary>
		/// Return PressureFilter image
		/// </summary>
		public System.Drawing.Image GetPressureFilter()
		{
			if(this.PressureFilter == null)
				this.PressureFilter = riMenu.LoadBitmapResource("PressureFilter");
			return this.PressureFilter;
		}

		/// <summary>
		/// Return Process image
		/// </summary>
		public System.Drawing.Image GetProcess()
		{
			if(this.Process == null)
				this.Process = riMenu.LoadBitmapResource("Process");
			return this.Process;
		}

		/// <summary>
		/// Return ProtectiveVent image
		/// </summary>
		public System.Drawing.Image GetProtectiveVent()
		{
			if(this.ProtectiveVent == null)
				this.ProtectiveVent = riMenu.LoadBitmapResource("ProtectiveVent");
			return this.ProtectiveVent;
		}

		/// <summary>
		/// Return Range image
		/// </summary>
		public System.Drawing.Image GetRange()
		{
			if(this.Range == null)
				this.Range = riMenu.LoadBitmapResource("Range");
			return this.Range;
		}

		/// <summary>
		/// Return RangeCompare image
		/// </summary>
		public System.Drawing.Image GetRangeCompare()
		{
			if(this.RangeCompare == null)
				this.RangeCompare = riMenu.LoadBitmapResource("RangeCompare");
			return this.RangeCompare;
		}

		/// <summary>
		/// This follows the same load-once pattern as the other menu getters.
		/// </summary>
		public Image GetRecallUserSetup()
		{
			if(this.RecallUserSetup == null)
				this.RecallUserSetup = riMenu.LoadBitmapResource("RecallUserSetup");
			return this.RecallUserSetup;
		}

		/// <summary>
		/// Return ResetUseLog image
		/// </summary>
		public System.Drawing.Image GetResetUseLog()
		{
			if(this.ResetUseLog == null)
				this.ResetUseLog = riMenu.LoadBitmapResource("ResetUseLog");
			return this.ResetUseLog;
		}

		/// <summary>
		/// Return Resolution image
		/// </summary>
		public System.Drawing.Image GetResolution()
		{
			if(this.Resolution == null)
				this.Resolution = riMenu.LoadBitmapResource("Resolution");
			return this.Resolution;
		}

		/// <summary>
		/// Return RestoreAsShippedSettings image
		/// </summary>
		public System.Drawing.Image GetRestoreAsShippedSettings()
		{
			if(this.RestoreAsShippedSettings == null)
				this.RestoreAsShippedSettings = riMenu.LoadBitmapResource("RestoreAsShippedSettings");
			return this.RestoreAsShippedSettings;
		}

		/// <summary>
		/// Return RestoreSettings image
		/// </summary>
		public System.Drawing.Image GetRestoreSettings()
		{
			if(this.RestoreSettings == null)
				this.RestoreSettings = riMenu.LoadBitmapResource("RestoreSettings");
			return this.RestoreSettings;
		}

		/// <summary>
		/// Return RestoreSettings2 image
		/// </summary>
		public System.Drawing.Image GetRestoreSettings2()
		{
			if(this.RestoreSettings2 == null)
				this.RestoreSettings2 = riMenu.LoadBitmapResource("RestoreSettings2");
			return this.RestoreSettings2;
		}

		/// <summary>
		/// Return RS232 image
		/// </summary>
		public System.Drawing.Image GetRS232()
		{
			if(this.RS232 == null)
				this.RS232 = riMenu.LoadBitmapResource("RS232");
			return this.RS232;
		}

		/// <summary>
		/// Return RS232Diagnostics image
		/// </summary>
		public System.Drawing.Image GetRS232Diagnostics()
		{
			if(this.RS232Diagnostics == null)
				this.RS232Diagnostics = riMenu.LoadBitmapResource("RS232Diagnostics");
			return this.RS232Diagnostics;
		}

		/// <summary>
		/// Return SaveAsShipped image
		/// </summary>
		public System.Drawing.Image GetSaveAsShipped()
		{
			if(this.SaveAsShipped == null)
				this.SaveAsShipped = riMenu.LoadBitmapResource("SaveAsShipped");
			return this.SaveAsShipped;
		}

		/// <summary>
		/// Return SaveRecallUserSetup image
		/// </summary>
		public System.Drawing.Image GetSaveRecallUserSetup()
		{
			if(this.SaveRecallUserSetup == null)
				this.SaveRecallUserSetup = riMenu.LoadBitmapResource("SaveRecallUserSetup");
			return this.SaveRecallUserSetup;
		}

		/// <summary>
		/// Return SaveUserSetup image
		/// </summary>
		public System.Drawing.Image GetSaveUserSetup()
		{
			if(this.SaveUserSetup == null)
				this.SaveUserSetup = riMenu.LoadBitmapResource("SaveUserSetup");
			return this.SaveUserSetup;
		}

		/// <summary>
		/// Return SCMCorrection image
		/// </summary>
		public System.Drawing.Image GetSCMCorrection()
		{
			if(this.SCMCorrection == null)
				this.SCMCorrection = riMenu.LoadBitmapResource("SCMCorrection");
			return this.SCMCorrection;
		}

		/// <summary>
		/// Return SCMFilter image
		/// </summary>
		public System.Drawing.Image GetSCMFilter()
		{
			if(this.SCMFilter == null)
				this.SCMFilter = riMenu.LoadBitmapResource("SCMFilter");
			return this.SCMFilter;
		}

		/// <summary>
		/// Return SCMZero image
		/// </summary>
		public System.Drawing.Image GetSCMZero()
		{
			if(this.SCMZero == null)
				this.SCMZero = riMenu.LoadBitmapResource("SCMZero");
			return this.SCMZero;
		}

		/// <summary>
		/// Return ScreenSaver image
		/// </summary>
		public System.Drawing.Image GetScreenSaver()
		{
			if(this.ScreenSaver == null)
				this.ScreenSaver = riMenu.LoadBitmapResource("ScreenSaver");
			return this.ScreenSaver;
		}

		/// <summary>
		/// Return SelectRange image
		/// </summary>
		public System.Drawing.Image GetSelectRange()
		{
			if(this.SelectRange == null)
				this.SelectRange = riMenu.LoadBitmapResource("SelectRange");
			return this.SelectRange;
		}

		/// <summary>
		/// Return SensorCorrection image
		/// </summary>
		public System.Drawing.Image GetSensorCorrection()
		{
			if(this.SensorCorrection == null)
				this.SensorCorrection = riMenu.LoadBitmapResource("SensorCorrection");
			return this.SensorCorrection;
		}

		/// <summary>
		/// Return SetDate image
		/// </summary>
		public System.Drawing.Image GetSetDate()
		{
			if(this.SetDate == null)
				this.SetDate = riMenu.LoadBitmapResource("SetDate");
			return this.SetDate;
		}

		/// <summary>
		/// Return SetDateAndTime image
		/// </summary>
		public System.Drawing.Image GetSetDateAndTime()
		{
			if(this.SetDateAndTime == null)
				this.SetDateAndTime = riMenu.LoadBitmapResource("SetDateAndTime");
			return this.SetDateAndTime;
		}

		/// <summary>
		/// Return SetpointEnableDisable image
		/// </summary>
		public System.Drawing.Image GetSetpointEnableDisable()
		{
			if(this.SetpointEnableDisable == null)
				this.SetpointEnableDisable = riMenu.LoadBitmapResource("SetpointEnableDisable");
			return this.SetpointEnableDisable;
		}

		/// <summary>
		/// Return SetpointLimits image
		/// </summary>
		public System.Drawing.Image GetSetpointLimits()
		{
			if(this.SetpointLimits == null)
				this.SetpointLimits = riMenu.LoadBitmapResource("SetpointLimits");
			return this.SetpointLimits;
		}

		/// <summary>
		/// Return SetpointLower image
		/// </summary>
		public System.Drawing.Image GetSetpointLower()
		{
			if(this.SetpointLower == null)
				this.SetpointLower = riMenu.LoadBitmapResource("SetpointLower");
			return this.SetpointLower;
		}

		/// <summary>
		/// Return SetpointUpper image
		/// </summary>
		public System.Drawing.Image GetSetpointUpper()
		{
			if(this.SetpointUpper == null)
				this.SetpointUpper = riMenu.LoadBitmapResource("SetpointUpper");
			return this.SetpointUpper;
		}

		/// <summary>
		/// Return SetSerialNumber image
		/// </summary>
		public System.Drawing.Image GetSetSerialNumber()
		{
			if(this.SetSerialNumber == null)
				this.SetSerialNumber = riMenu.LoadBitmapResource("SetSerialNumber");
			return this.SetSerialNumber;
		}

		/// <summary>
		/// Return SetTime image
		/// </summary>
		public System.Drawing.Image GetSetTime()
		{
			if(this.SetTime == null)
				this.SetTime = riMenu.LoadBitmapResource("SetTime");
			return this.SetTime;
		}

		/// <summary>
		/// Return SetupZero image
		/// </summary>
		public System.Drawing.Image GetSetupZero()
		{
			if(this.SetupZero == null)
				this.SetupZero = riMenu.LoadBitmapResource("SetupZero");
			return this.SetupZero;
		}

		/// <summary>
		/// Return SlewLinear image
		/// </summary>
		public System.Drawing.Image GetSlewLinear()
		{
			if(this.SlewLinear == null)
				this.SlewLinear = riMenu.LoadBitmapResource("SlewLinear");
			return this.SlewLinear;
		}

		/// <summary>
		/// Return SlewRate1 image
		/// </summary>
		public System.Drawing.Image GetSlewRate1()
		{
			if(this.SlewRate1 == null)
				this.SlewRate1 = riMenu.LoadBitmapResource("SlewRate1");
			return this.SlewRate1;
		}

		/// <summary>
		/// Return SlewRateMaxRate image
		/// </summary>
		public System.Drawing.Image GetSlewRateMaxRate()
		{
			if(this.SlewRateMaxRate == null)
				this.SlewRateMaxRate = riMenu.LoadBitmapResource("SlewRateMaxRate");
			return this.SlewRateMaxRate;
		}

		/// <summary>
		/// Return SoftwareBuild image
		/// </summary>
		public System.Drawing.Image GetSoftwareBuild()
		{
			if(this.SoftwareBuild == null)
				this.SoftwareBuild = riMenu.LoadBitmapResource("SoftwareBuild");
			return this.SoftwareBuild;
		}

		/// <summary>
		/// Return SoftwareUpgrade image
		/// </summary>
		public System.Drawing.Image GetSoftwareUpgrade()
		{
			if(this.SoftwareUpgrade == null)
				this.SoftwareUpgrade = riMenu.LoadBitmapResource("SoftwareUpgrade");
			return this.SoftwareUpgrade;
		}

		/// <summary>
		/// Return SoftwareUpgradeHistory image
		/// </summary>
		public System.Drawing.Image GetSoftwareUpgradeHistory()
		{
			if(this.SoftwareUpgradeHistory == null)
				this.SoftwareUpgradeHistory = riMenu.LoadBitmapResource("SoftwareUpgradeHistory");
			return this.SoftwareUpgradeHistory;
		}

		/// <summary>
		/// Return SourceSensorCorrection image
		/// </summary>
		public System.Drawing.Image GetSourceSensorCorrection()
		{
			if(this.SourceSensorCorrection == null)
				this.SourceSensorCorrection = riMenu.LoadBitmapResource("SourceSensorCorrection");
			return this.SourceSensorCorrection;
		}

		/// <summary>
		/// Return SourceSensorDiagnostics image
		/// </summary>
		public System.Drawing.Image GetSourceSensorDiagnostics()
		{
			if(this.SourceSensorDiagnostics == null)
				this.SourceSensorDiagnostics = riMenu.LoadBitmapResource("SourceSensorDiagnostics");
			return this.SourceSensorDiagnostics;
		}

		/// <summary>
		/// Return Status image
		/// </summary>
		public System.Drawing.Image GetStatus()
		{
			if(this.Status == null)
				this.Status = riMenu.LoadBitmapResource("Status");
			return this.Status;
		}

		/// <summary>
		/// Return StatusArea image
		/// </summary>
		public System.Drawing.Image GetStatusArea()
		{
			if(this.StatusArea == null)
				this.StatusArea = riMenu.LoadBitmapResource("StatusArea");
			return this.StatusArea;
		}

		/// <summary>
		/// Return SupervisorSetup image
		/// </summary>
		public System.Drawing.Image GetSupervisorSetup()
		{
			if(this.SupervisorSetup == null)
				this.SupervisorSetup = riMenu.LoadBitmapResource("SupervisorSetup");
			return this.SupervisorSetup;
		}

		/// <summary>
		/// Return SwitchTest image
		/// </summary>
		public System.Drawing.Image GetSwitchTest()
		{
			if(this.SwitchTest == null)
				this.SwitchTest = riMenu.LoadBitmapResource("SwitchTest");
			return this.SwitchTest;
		}

		/// <summary>
		/// Return Tare image
		/// </summary>
		public System.Drawing.Image GetTare()
		{
			if(this.Tare == null)
				this.Tare = riMenu.LoadBitmapResource("Tare");
			return this.Tare;
		}

		/// <summary>
		/// Return Task image
		/// </summary>
		public System.Drawing.Image GetTask()
		{
			if(this.Task == null)
				this.Task = riMenu.LoadBitmapResource("Task");
			return this.Task;
		}

		/// <summary>
		/// Return TestProgram image
		/// </summary>
		public System.Drawing.Image GetTestProgram()
		{
			if(this.TestProgram == null)
				this.TestProgram = riMenu.LoadBitmapResource("TestProgram");
			return this.TestProgram;
		}

		/// <summary>
		/// Return TestProgramCopy image
		/// </summary>
		public System.Drawing.Image GetTestProgramCopy()
		{
			if(this.TestProgramCopy == null)
				this.TestProgramCopy = riMenu.LoadBitmapResource("TestProgramCopy");
			return this.TestProgramCopy;
		}

		/// <summary>
		/// Return TestprogramDelete image
		/// </summary>
		public System.Drawing.Image GetTestprogramDelete()
		{
			if(this.TestprogramDelete == null)
				this.TestprogramDelete = riMenu.LoadBitmapResource("TestprogramDelete");
			return this.TestprogramDelete;
		}

		/// <summary>
		/// Return TimedZero image
		/// </summary>
		public System.Drawing.Image GetTimedZero()
		{
			if(this.TimedZero == null)
				this.TimedZero = riMenu.LoadBitmapResource("TimedZero");
			return this.TimedZero;
		}

		/// <summary>
		/// Return Timeout image
		/// </summary>
		public System.Drawing.Image GetTimeout()
		{
			if(this.Timeout == null)
				this.Timeout = riMenu.LoadBitmapResource("Timeout");
			return this.Timeout;
		}

		/// <summary>
		/// Return TimeoutIdle image
		/// </summary>
		public System.Drawing.Image GetTimeoutIdle()
		{
			if(this.TimeoutIdle == null)
				this.TimeoutIdle = riMenu.LoadBitmapResource("TimeoutIdle");
			return this.TimeoutIdle;
		}

		/// <summary>
		/// Return Units image
		/// </summary>
		public System.Drawing.Image GetUnits()
		{
			if(this.Units == null)
				this.Units = riMenu.LoadBitmapResource("Units");
			return this.Units;
		}

		/// <summary>
		/// Return UseLog image
		/// </summary>
		public System.Drawing.Image GetUseLog()
		{
			if(this.UseLog == null)
				this.UseLog = riMenu.LoadBitmapResource("UseLog");
			return this.UseLog;
		}

		/// <summary>
		/// Return UseLogHistory image
		/// </summary>
		public System.Drawing.Image GetUseLogHistory()
		{
			if(this.UseLogHistory == null)
				this.UseLogHistory = riMenu.LoadBitmapResource("UseLogHistory");
			return this.UseLogHistory;
		}

		/// <summary>
		/// Return UserDefinedUnits image
		/// </summary>
		public System.Drawing.Image GetUserDefinedUnits()
		{
			if(this.UserDefinedUnits == null)
				this.UserDefinedUnits = riMenu.LoadBitmapResource("UserDefinedUnits");
			return this.UserDefinedUnits;
		}

		/// <summary>
		/// Return Zero image
		/// </summary>
		public System.Drawing.Image GetZero()
		{
			if(this.Zero == null)
				this.Zero = riMenu.LoadBitmapResource("Zero");
			return this.Zero;
		}

		/// <summary>
		/// Return ZeroGrey image
		/// </summary>
		public System.Drawing.Image GetZeroGrey()
		{
			if(this.ZeroGrey == null)
				this.ZeroGrey = riMenu.LoadBitmapResource("ZeroGrey");
			return this.ZeroGrey;
		}

		/// <summary>
		/// Return ZeroHistory image
		/// </summary>
		public System.Drawing.Image GetZeroHistory()
		{
			if(this.ZeroHistory == null)
				this.ZeroHistory = riMenu.LoadBitmapResource("ZeroHistory");
			return this.ZeroHistory;
		}
		#endregion
		#region Message Images
		/// <summary>
		/// Return Asterisk image
		/// </summary>
		public System.Drawing.Image GetAsterisk()
		{
			if(this.Asterisk == null)
				this.Asterisk = riMessage.LoadBitmapResource("Asterisk");
			return this.Asterisk;
		}

		/// <summary>
		/// Return Error image
		/// </summary>
		public System.Drawing.Image GetError()
		{
			if(this.Error == null)
				this.Error = riMessage.LoadBitmapResource("Error");
			return this.Error;
		}

		/// <summary>
		/// Return Exclamation image
		/// </summary>
		public System.Drawing.Image GetExclamation()
		{
			if(this.Exclamation == null)
				this.Exclamation = riMessage.LoadBitmapResource("Exclamation");
			return this.Exclamation;
		}

		/// <summary>
		/// Return Hand image
		/// </summary>
		public System.Drawing.Image GetHand()
		{
			if(this.Hand == null)
				this.Hand = riMessage.LoadBitmapResource("Hand");
			return this.Hand;
		}

		/// <summary>
		/// Return Information image
		/// </summary>
		public System.Drawing.Image GetInformation()
		{
			if(this.Information == null)
				this.Information = riMessage.LoadBitmapResource("Information");
			return this.Information;
		}

		/// <summary>
		/// Return Question image
		/// </summary>
		public System.Drawing.Image GetQuestion()
		{
			if(this.Question == null)
				this.Question = riMessage.LoadBitmapResource("Question");
			return this.Question;
		}

		/// <summary>
		/// Return MBStop image
		/// </summary>
		public System.Drawing.Image GetMBStop()
		{
			// The message-box "Stop" resource lives in a different folder from the button-image
			// "Stop" that GetStop loads. The field has a different name so the two caches stay
			// apart.
			if(this.MBStop == null)
				this.MBStop = riMessage.LoadBitmapResource("Stop");
			return this.MBStop;
		}

		/// <summary>
		/// Return Wait image
		/// </summary>
		public System.Drawing.Image GetWait()
		{
			if(this.Wait == null)
				this.Wait = riMessage.LoadBitmapResource("Wait");
			return this.Wait;
		}

		/// <summary>
		/// Return Warning image
		/// </summary>
		public System.Drawing.Image GetWarning()
		{
			if(this.Warning == null)
				this.Warning = riMessage.LoadBitmapResource("Warning");
			return this.Warning;
		}
		#endregion
		#region Process Images
		/// <summary>
		/// Return AltDatumProcess image
		/// </summary>
		public System.Drawing.Image GetAltDatumProcess()
		{
			// The resource key "AltitudeDatum" differs from the field name AltDatumProcess.
			if(this.AltDatumProcess == null)
				this.AltDatumProcess = riProcess.LoadBitmapResource("AltitudeDatum");
			return this.AltDatumProcess;
		}

		/// <summary>
		/// Return Alarm1 image
		/// </summary>
		public System.Drawing.Image GetAlarm1()
		{
			if(this.Alarm1 == null)
				this.Alarm1 = riProcess.LoadBitmapResource("Alarm1");
			return this.Alarm1;
		}

		/// <summary>
		/// Return Alarm2 image
		/// </summary>
		public System.Drawing.Image GetAlarm2()
		{
			if(this.Alarm2 == null)
				this.Alarm2 = riProcess.LoadBitmapResource("Alarm2");
			return this.Alarm2;
		}

		/// <summary>
		/// Return Compare image
		/// </summary>
		public System.Drawing.Image GetCompare()
		{
			if(this.Compare == null)
				this.Compare = riProcess.LoadBitmapResource("Compare");
			return this.Compare;
		}

		/// <summary>
		/// Return CompareProcess image
		/// </summary>
		public System.Drawing.Image GetCompareProcess()
		{
			if(this.CompareProcess == null)
				this.CompareProcess = riProcess.LoadBitmapResource("CompareProcess");
			return this.CompareProcess;
		}

		/// <summary>
		/// Return AZ image
		/// </summary>
		public System.Drawing.Image GetAZ()
		{
			if(this.AZ == null)
				this.AZ = riProcess.LoadBitmapResource("AZ");
			return this.AZ;
		}

		/// <summary>
		/// Return HeadCorrection image
		/// </summary>
		public System.Drawing.Image GetHeadCorrection()
		{
			if(this.HeadCorrection == null)
				this.HeadCorrection = riProcess.LoadBitmapResource("HeadCorrection");
			return this.HeadCorrection;
		}

		/// <summary>
		/// Return Liner image
		/// </summary>
		public System.Drawing.Image GetLinear()
		{
			if(this.Linear == null)
				this.Linear = riProcess.LoadBitmapResource("Linear");
			return this.Linear;
		}

		/// <summary>
		/// Return MaxRate image
		/// </summary>
		public System.Drawing.Image GetMaxRate()
		{
			if(this.MaxRate == null)
				this.MaxRate = riProcess.LoadBitmapResource("MaxRate");
			return this.MaxRate;
		}

		/// <summary>
		/// Return Percent image
		/// </summary>
		public System.Drawing.Image GetPercent()
		{
			if(this.Percent == null)
				this.Percent = riProcess.LoadBitmapResource("Percent");
			return this.Percent;
		}

		/// <summary>
		/// Return Pressure filter image
		/// </summary>
		public System.Drawing.Image GetPressureFilterProcess()
		{
			// This loads "PressureFilter" from the process-icon folder, not the menu-icon folder
			// that GetPressureFilter uses. The field has a different name so each cache holds the
			// picture from its own folder.
			if(this.PressureFilterProcess == null)
				this.PressureFilterProcess = riProcess.LoadBitmapResource("PressureFilter");
			return this.PressureFilterProcess;
		}

		/// <summary>
		/// Return Process image
		/// </summary>
		public System.Drawing.Image GetProcessProcess()
		{
			// This loads "Process" from the process-icon folder, separate from the menu "Process"
			// that GetProcess caches.
			if(this.ProcessProcess == null)
				this.ProcessProcess = riProcess.LoadBitmapResource("Process");
			return this.ProcessProcess;
		}

		/// <summary>
		/// Return SCM filter image
		/// </summary>
		public System.Drawing.Image GetSCMFilterElec()
		{
			// This process-folder picture is kept apart from the menu-folder "SCMFilter" that
			// GetSCMFilter loads.
			if(this.SCMFilterElec == null)
				this.SCMFilterElec = riProcess.LoadBitmapResource("SCMFilterElec");
			return this.SCMFilterElec;
		}

		/// <summary>
		/// Return TareProcess image
		/// </summary>
		public System.Drawing.Image GetTareProcess()
		{
			// The resource key "TareFS" differs from the field name, so a search for "TareProcess"
			// will not find the PNG.
			if(this.TareProcess == null)
				this.TareProcess = riProcess.LoadBitmapResource("TareFS");
			return this.TareProcess;
		}

		/// <summary>
		/// Return TZ image
		/// </summary>
		public System.Drawing.Image GetTZ()
		{
			if(this.TZ == null)
				this.TZ = riProcess.LoadBitmapResource("TZ");
			return this.TZ;
		}

		/// <summary>
		/// Return ethernet-red image
		/// </summary>
		public System.Drawing.Image GetEthernetRed()
		{
			if(this.ethernet_red == null)
				this.ethernet_red = riProcess.LoadBitmapResource("ethernet-red");
			return this.ethernet_red;
		}

		/// <summary>
		/// Return ethernet-green image
		/// </summary>
		public System.Drawing.Image GetEthernetGreen()
		{
			if(this.ethernet_green == null)
				this.ethernet_green = riProcess.LoadBitmapResource("ethernet-green");
			return this.ethernet_green;
		}

		/// <summary>
		/// Return datalog playback image
		/// </summary>
		public System.Drawing.Image GetDatalogPlayback()
		{
			if(this.DatalogPlayback == null)
				this.DatalogPlayback = riProcess.LoadBitmapResource("DatalogPlayback");
			return this.DatalogPlayback;
		}

		/// <summary>
		/// Return datalog event image
		/// </summary>
		public System.Drawing.Image GetDatalogEvent()
		{
			if(this.DatalogEvent == null)
				this.DatalogEvent = riProcess.LoadBitmapResource("DatalogEvent");
			return this.DatalogEvent;
		}

		/// <summary>
		/// Return datalog periodic image
		/// </summary>
		public System.Drawing.Image GetDatalogPeriodic()
		{
			if(this.DatalogPeriodic == null)
				this.DatalogPeriodic = riProcess.LoadBitmapResource("DatalogPeriodic");
			return this.DatalogPeriodic;
		}

		/// <summary>
		/// Return datalog switch close image
		/// </summary>
		public System.Drawing.Image GetDatalogSwitchClose()
		{
			if(this.DatalogSwitchClose == null)
				this.DatalogSwitchClose = riProcess.LoadBitmapResource("DatalogSwitchClose");
			return this.DatalogSwitchClose;
		}

		/// <summary>
		/// Return datalog switch open image
		/// </summary>
		public System.Drawing.Image GetDatalogSwitchOpen()
		{
			if(this.DatalogSwitchOpen == null)
				this.DatalogSwitchOpen = riProcess.LoadBitmapResource("DatalogSwitchOpen");
			return this.DatalogSwitchOpen;
		}

		/// <summary>
		/// Return negative datalog threshold image
		/// </summary>
		public System.Drawing.Image GetDatalogThresholdNeg()
		{
			if(this.DatalogThresholdNeg == null)
				this.DatalogThresholdNeg = riProcess.LoadBitmapResource("DatalogThresholdNeg");
			return this.DatalogThresholdNeg;
		}

		/// <summary>
		/// Return positive datalog threshold image
		/// </summary>
		public System.Drawing.Image GetDatalogThresholdPos()
		{
			if(this.DatalogThresholdPos == null)
				this.DatalogThresholdPos = riProcess.LoadBitmapResource("DatalogThresholdPos");
			return this.DatalogThresholdPos;
		}

		/// <summary>
		/// Return datalog time image
		/// </summary>
		public System.Drawing.Image GetDatalogTime()
		{
			if(this.DatalogTime == null)
				this.DatalogTime = riProcess.LoadBitmapResource("DatalogTime");
			return this.DatalogTime;
		}

		/// <summary>
		/// Return datalog reading taken image
		/// </summary>
		public System.Drawing.Image GetDatalogReadingTaken()
		{
			if(this.DatalogReadingTaken == null)
				this.DatalogReadingTaken = riProcess.LoadBitmapResource("DatalogReadingTaken");
			return this.DatalogReadingTaken;
		}

		/// <summary>
		/// Return a blank process icon
		/// </summary>
		public System.Drawing.Image GetBlankProcessIcon()
		{
			if(this.BlankProcessIcon == null)
				this.BlankProcessIcon = riProcess.LoadBitmapResource("blankIcon");
			return this.BlankProcessIcon;
		}
		#endregion
		#region PlayBack Images
		/// <summary>
		/// Return storeReading image
		/// </summary>
		public System.Drawing.Image GetStoreReading()
		{
			// The resource key adds an "Icon" suffix that the field name lacks. It is read from
			// the button-image folder, not the process-icon folder.
			if(this.StoreReading == null)
				this.StoreReading = riButtonImages.LoadBitmapResource("StoreReadingIcon");
			return this.StoreReading;
		}

		/// <summary>
		/// Playback forward image
		/// </summary>
		public System.Drawing.Image GetPlaybackFwd()
		{
			// This field has its own cache, separate from RightArrow. It loads the same
			// "RightArrow" resource but holds it as a separate instance, so the two never share an
			// object.
			if(this.PlaybackFwd == null)
				PlaybackFwd = riButtonImages.LoadBitmapResource("RightArrow");
			return this.PlaybackFwd;
		}

		/// <summary>
		/// Playback backward image
		/// </summary>
		public System.Drawing.Image GetPlaybackBack()
		{
			// This field has its own cache, separate from LeftArrow. It loads the same "LeftArrow"
			// resource into its own field.
			if(this.PlaybackBack == null)
				PlaybackBack = riButtonImages.LoadBitmapResource("LeftArrow");
			return this.PlaybackBack;
		}

		/// <summary>
		/// Form close image
		/// </summary>
		public System.Drawing.Image GetFormClose()
		{
			if(this.FormClose == null)
				this.FormClose = riButtonImages.LoadBitmapResource("FormClose");
			return this.FormClose;
		}
		
		/// <summary>
		/// ShowAxes
		/// </summary>
		public System.Drawing.Image GetShowAxes()
		{
			if(this.ShowAxes == null)
				this.ShowAxes = riButtonImages.LoadBitmapResource("ShowAxes");
			return this.ShowAxes;
		}
		#endregion
		#region Misc Images
		/// <summary>
		/// Return Backspace image
		/// </summary>
		public System.Drawing.Image GetBackspace()
		{
			// The resource key is "BackSpace", with a capital S, unlike the field name.
			if(this.Backspace == null)
				this.Backspace = riMisc.LoadBitmapResource("BackSpace");
			return this.Backspace;
		}

		/// <summary>
		/// Return MoreParametersUp image
		/// </summary>
		public System.Drawing.Image GetMoreParametersUp()
		{
			if(this.MoreParametersUp == null)
				this.MoreParametersUp = riMisc.LoadBitmapResource("MoreParametersUp");
			return this.MoreParametersUp;
		}

		/// <summary>
		/// Return MoreParametersDown image
		/// </summary>
		public System.Drawing.Image GetMoreParametersDown()
		{
			if(this.MoreParametersDown == null)
				this.MoreParametersDown = riMisc.LoadBitmapResource("MoreParametersDown");
			return this.MoreParametersDown;
		}

		/// <summary>
		/// Copy graphic
		/// </summary>
		public Image GetCopy()
		{
			if(this.Copy == null)
				this.Copy = riMisc.LoadBitmapResource("Copy");
			return this.Copy;
		}
		#endregion
		#region SWT
		/// <summary>
		/// Return SwitchOpenLight image
		/// </summary>
		public System.Drawing.Image GetSwitchOpenLight()
		{
			// The four switch-test pictures come only from the SWT folder loader.
			if(this.SwitchOpenLight == null)
				this.SwitchOpenLight = riSWT.LoadBitmapResource("SwitchOpenLight");
			return this.SwitchOpenLight;
		}

		/// <summary>
		/// Return SwitchOpenDark image
		/// </summary>
		public System.Drawing.Image GetSwitchOpenDark()
		{
			if(this.SwitchOpenDark == null)
				this.SwitchOpenDark = riSWT.LoadBitmapResource("SwitchOpenDark");
			return this.SwitchOpenDark;
		}

		/// <summary>
		/// Return SwitchClosedLight image
		/// </summary>
		public System.Drawing.Image GetSwitchClosedLight()
		{
			if(this.SwitchClosedLight == null)
				this.SwitchClosedLight = riSWT.LoadBitmapResource("SwitchClosedLight");
			return this.SwitchClosedLight;
		}

		/// <summary>
		/// Return SwitchClosedDark image
		/// </summary>
		public System.Drawing.Image GetSwitchClosedDark()
		{
			if(this.SwitchClosedDark == null)
				this.SwitchClosedDark = riSWT.LoadBitmapResource("SwitchClosedDark");
			return this.SwitchClosedDark;
		}
		#endregion
	}
}
