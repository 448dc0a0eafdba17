/*
 * Two file modes: FILE_NEW is 0 and FILE_EDIT is 1.
 */
namespace Instrument
{
    public enum E_FILE_MODE { FILE_NEW, FILE_EDIT }
}
