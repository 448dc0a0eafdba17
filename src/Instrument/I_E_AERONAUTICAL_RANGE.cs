namespace Instrument
{
    /// <summary>
    /// Aeronautical mode numbers of INST:TASK:AERO:RANG, as GetData_SCPI.InstTaskAeroRang answers
    /// them.
    /// </summary>
    public enum I_E_AERONAUTICAL_RANGE { NONE, ALT, CAS, MACH, ROC, RTCAS, RTMACH, PS, PT, QC, OFF }
}
