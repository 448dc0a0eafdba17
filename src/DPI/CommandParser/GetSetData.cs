/*
 * Holds the state shared by the remote-command setters: static analogue-output values, live-update
 * flags and clamp limits for two outputs, a static three-slot calibration pressure table, and
 * per-instance calibration voltage and current values. Helpers convert pressures to and from Pa by
 * a factor of 100, treat North America as the imperial area of use, and zero the calibration
 * table.
 */
namespace	DPI.CommandParser
{
using	System.Windows.Forms;
using	DPI;
using	DPI.View;
using	DPI.Controls;

public	class	GetSetData
	{
	public static	double[]							AOValue = new	double[2];
	/// <summary>
	/// A true entry means the output is following live pressure; manual writes stop those updates
	/// and clear the flag first.
	/// </summary>
	public static	bool[]								AOUpdates = new	bool[2];
	public static	double[]							AOUpperLimit = new	double[2];
	public static	double[]							AOLowerLimit = new	double[2];
	public static	bool[,]								VfcContact = new	bool[2,3];
	private	static	int								inst_mode;
	public	static	double[]						dCalPressure			= new	double[3];
	private			double							dCalVolts;
	private			int								iCalVoltPoint;
	private			double							dCalCurr;
	private			int								iCalCurrPoint;

	public	double				DkCalVolts 
	{
		get	{	return	dCalVolts;	}
		set	{	dCalVolts	=	value;	}
	}

	public	int				DkCalVoltPoint 
	{
		get	{	return	iCalVoltPoint;	}
		set	{	iCalVoltPoint	=	value;	}
	}

	public	double				DkCalCurr 
	{
		get	{	return	dCalCurr;	}
		set	{	dCalCurr	=	value;	}
	}

	public	int				DkCalCurrPoint 
	{
		get	{	return	iCalCurrPoint;	}
		set	{	iCalCurrPoint	=	value;	}
	}

	protected	E_RANGE	GetRange
	{
		get	{	return	Program.MyInstrument.GetRange();	}
		// Assignments are ignored; reads always come from the instrument's current range.
		set	{								 				}
	}

	protected	int	INSTMode
		{
		get	{	return	inst_mode;	}
		set	{	inst_mode	=	value;	}
		}

	protected	double	ConvertToPa(double d)
		{	return	(100.0 * d);	}

	protected	double	ConvertFromPa(double d)
		{	return	(d / 100.0);	}

	protected	bool	UseImperial()
		{
		bool	b = false; 
		if	(Program.MyInstrument.GetAreaOfUse() == Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA)
			b = true; 
		return	b;
		}

	protected	void	InitCalData()
		{
		dCalPressure[0]	 =	0;
		dCalPressure[1]	 =	0;
		dCalPressure[2]	 =	0;
		}
	}
}
