namespace Instrument
{
    public enum E_AERONAUTICAL_MODE { ALT, CAS, MACH, ROC, RTCAS, RTMACH, PS, PT, QC, DISABLED }
}
