/*
 * Months numbered 1 to 12, so JANUARY is 1 rather than 0, matching DateTime.Month.
 */
namespace Instrument
{
    public enum E_MONTH
    {
        JANUARY = 1, FEBRUARY, MARCH, APRIL, MAY, JUNE, JULY, AUGUST, SEPTEMBER, OCTOBER, NOVEMBER, DECEMBER
    }
}
