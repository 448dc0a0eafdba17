namespace Instrument
{
    /// <summary>
    /// The comments give each value. TYPE_UNUSED holds slot 7 so that CM0 and CM3 land on 8 and 9.
    /// Removing it would shift every later value.
    /// </summary>
    public enum E_INSTRUMENT_TYPE
    {
        TYPE_NONE,
        TYPE_CONTROL_MODULE_CM1, 	/*= 1  original controller			*/
        TYPE_CONTROL_MODULE_CM2,    /*= 2  	  enhanced controller			*/
        TYPE_ANALOGUE_OUTPUT, 	    /*= 3  	analogue output				*/
        TYPE_VOLT_FREE_CONTACT,     /*= 4 			volt free	contact			*/
        TYPE_SCM,                   /*= 5	 	Short Controller Module; 		*/
        TYPE_CONTROL_MODULE_GENERIC,/*= 6  			control module without a particular type. This is	*/
        /*  when instrument has just been programmed		*/
        TYPE_UNUSED,                /*=7			 			unused type to bring CM3 up a level		*/
        TYPE_CONTROL_MODULE_CM0,    /*= 8	 allows us to use dpifunc (which it needs)		*/
        TYPE_CONTROL_MODULE_CM3,    /*= 9  allows us to use dpifunc (which it needs)		*/
        TYPE_PACE_5000_CHASSIS,     /*= 10	basic chassis as normal				*/
        TYPE_PACE_6000_CHASSIS,     /*= 11	deluxe chassis as normal			*/
        TYPE_PACE_7000_CHASSIS,     /*= 12	pneumatic pace. NO ELECTRONICS				*/
        TYPE_PACE_1000_CHASSIS,     /*=13	800 psi basic chassis as normal				*/
        TYPE_PACE_2000_CHASSIS,     /*= 14	800 psi deluxe chassis as normal			*/
        TYPE_PACE_3000_CHASSIS,     /*= 15	800 psi pneumatic pace. NO ELECTRONICS			*/
        TYPE_PACE_9000_CHASSIS      /*=16	generic PACE - any ranges (1bar)			*/
    };
}
