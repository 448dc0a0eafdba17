/*
 * Draws up to nine process icons, one per fixed slot, into a two-column grid. Each public property
 * reads or sets one slot of the shared States array. SetState repaints only when a value changes.
 * OnPaint asks GetIcon for each slot's image in slot order and skips slots that have no image, so
 * the grid closes up around them.
 */
using System.Drawing;
using System.Windows.Forms;
using DPI.ImagesPng;
using DPI.View;

namespace DPI.Controls
{
	/// <summary>
	/// Column of small icons beside the main reading, one per process that is active (tare,
	/// filter, head correction, alarm, data log, ...). Each slot is set to a state; a slot in
	/// state OFF takes no room, so the active icons are packed two to a row in slot order.
	/// </summary>
	public class ProcessIconControl : UserControl
	{
		/// <summary>
		/// OFF is the first member, so it is the default value: every slot of a new control starts
		/// empty.
		/// </summary>
		public enum E_ICON_STATE
		{
			OFF,
			PRESSURE_FILTER,
			ALT_DATUM,
			TARE,
			HEAD_CORRECTION,
			ALARM,
			RANGE_COMPARE,
			ETHERNET_GREEN,
			ETHERNET_RED,
			DATALOG_BLANK,
			DATALOG_PERIODIC,
			DATALOG_EVENT,
			DATALOG_PLAYBACK,
			DATALOG_READING_TAKEN,
			DATALOG_WAIT_START_TIME,
			DATALOG_WAIT_SWITCH_OPEN,
			DATALOG_WAIT_SWITCH_CLOSE,
			DATALOG_WAIT_THRESHOLD_POSITIVE,
			DATALOG_WAIT_THRESHOLD_NEGATIVE
		}

		/// <summary>
		/// The order of these members is the drawing order. COUNT must stay last because it sizes
		/// the States array.
		/// </summary>
		private enum E_SLOT
		{
			PRESSURE_FILTER,
			ALT_DATUM,
			TARE,
			HEAD_CORRECTION,
			ALARM,
			RANGE_COMPARE,
			ETHERNET,
			DATALOG,
			DATALOG_STATUS,
			COUNT
		}

		/// <summary>
		/// Icons sit on a 28-pixel pitch (26 plus 2). Two columns take 54 of the 57-pixel width,
		/// and four rows take 110 of the 111-pixel height.
		/// </summary>
		private const int ICON_SIZE = 26;
		private const int ICON_GAP = 2;

		private E_ICON_STATE[] States = new E_ICON_STATE[(int)E_SLOT.COUNT];

		public ProcessIconControl()
		{
			// Double buffering with all painting done in OnPaint keeps the icons from flickering
			// when Invalidate repaints them.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
			BackColor = Color.FromArgb(198, 222, 255);
			Size = new Size(57, 111);
		}

		/// <summary>
		/// Setting a slot to the state it already has causes no repaint.
		/// </summary>
		private void SetState(E_SLOT slot, E_ICON_STATE state)
		{
			if (States[(int)slot] != state)
			{
				States[(int)slot] = state;
				Invalidate();
			}
		}

		/// <summary>
		/// The position comes from n, the count of icons already drawn, not from the slot index.
		/// For example, if only TARE, ALARM and ETHERNET are set, they land at (0,0), (28,0) and
		/// (0,28).
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int n = 0;
			foreach (E_ICON_STATE state in States)
			{
				Image img = GetIcon(state);
				if (img == null)
					continue;
				int x = (n % 2) * (ICON_SIZE + ICON_GAP);
				int y = (n / 2) * (ICON_SIZE + ICON_GAP);
				e.Graphics.DrawImage(img, new Rectangle(x, y, ICON_SIZE, ICON_SIZE));
				n++;
			}
		}

		/// <summary>
		/// OFF has no case and returns null, so an OFF slot takes no room. DATALOG_BLANK does
		/// return an image, so that slot still takes a grid place.
		/// </summary>
		private static Image GetIcon(E_ICON_STATE state)
		{
			LoadImages li = DMainView.mLoadImages;
			switch (state)
			{
				case E_ICON_STATE.PRESSURE_FILTER: return li.GetPressureFilterProcess();
				case E_ICON_STATE.ALT_DATUM: return li.GetAltDatumProcess();
				case E_ICON_STATE.TARE: return li.GetTareProcess();
				case E_ICON_STATE.HEAD_CORRECTION: return li.GetHeadCorrection();
				case E_ICON_STATE.ALARM: return li.GetAlarm1();
				case E_ICON_STATE.RANGE_COMPARE: return li.GetCompareProcess();
				case E_ICON_STATE.ETHERNET_GREEN: return li.GetEthernetGreen();
				case E_ICON_STATE.ETHERNET_RED: return li.GetEthernetRed();
				case E_ICON_STATE.DATALOG_BLANK: return li.GetBlankProcessIcon();
				case E_ICON_STATE.DATALOG_PERIODIC: return li.GetDatalogPeriodic();
				case E_ICON_STATE.DATALOG_EVENT: return li.GetDatalogEvent();
				case E_ICON_STATE.DATALOG_PLAYBACK: return li.GetDatalogPlayback();
				case E_ICON_STATE.DATALOG_READING_TAKEN: return li.GetDatalogReadingTaken();
				case E_ICON_STATE.DATALOG_WAIT_START_TIME: return li.GetDatalogTime();
				case E_ICON_STATE.DATALOG_WAIT_SWITCH_OPEN: return li.GetDatalogSwitchOpen();
				case E_ICON_STATE.DATALOG_WAIT_SWITCH_CLOSE: return li.GetDatalogSwitchClose();
				case E_ICON_STATE.DATALOG_WAIT_THRESHOLD_POSITIVE: return li.GetDatalogThresholdPos();
				case E_ICON_STATE.DATALOG_WAIT_THRESHOLD_NEGATIVE: return li.GetDatalogThresholdNeg();
			}
			return null;
		}

		/// <summary>
		/// A slot does not restrict which state it holds. Setting this slot to ALARM, for example,
		/// draws the alarm icon in the pressure filter's place.
		/// </summary>
		public E_ICON_STATE DkPressureFilter
		{
			get { return States[(int)E_SLOT.PRESSURE_FILTER]; }
			set { SetState(E_SLOT.PRESSURE_FILTER, value); }
		}

		public E_ICON_STATE DkAltDatum
		{
			get { return States[(int)E_SLOT.ALT_DATUM]; }
			set { SetState(E_SLOT.ALT_DATUM, value); }
		}

		public E_ICON_STATE DkTare
		{
			get { return States[(int)E_SLOT.TARE]; }
			set { SetState(E_SLOT.TARE, value); }
		}

		public E_ICON_STATE DkHeadCorrection
		{
			get { return States[(int)E_SLOT.HEAD_CORRECTION]; }
			set { SetState(E_SLOT.HEAD_CORRECTION, value); }
		}

		public E_ICON_STATE DkAlarmCondition
		{
			get { return States[(int)E_SLOT.ALARM]; }
			set { SetState(E_SLOT.ALARM, value); }
		}

		public E_ICON_STATE DkRangeCompare
		{
			get { return States[(int)E_SLOT.RANGE_COMPARE]; }
			set { SetState(E_SLOT.RANGE_COMPARE, value); }
		}

		public E_ICON_STATE DkEthernetStatus
		{
			get { return States[(int)E_SLOT.ETHERNET]; }
			set { SetState(E_SLOT.ETHERNET, value); }
		}

		public E_ICON_STATE DkDataLog
		{
			get { return States[(int)E_SLOT.DATALOG]; }
			set { SetState(E_SLOT.DATALOG, value); }
		}

		public E_ICON_STATE DkDataLogStatus
		{
			get { return States[(int)E_SLOT.DATALOG_STATUS]; }
			set { SetState(E_SLOT.DATALOG_STATUS, value); }
		}
	}
}
