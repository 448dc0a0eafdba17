/*
 * Two decimal-place counts, each member holding its count as value.
 */
namespace DPI.MeasureSetup.Process
{
    public enum eDECIMAL_PLACES { TWO = 2, FOUR = 4 }
}
