/// <summary>
/// The value is taken as the rtr bit: 0 is a write and 1 is a read request.
/// </summary>
public enum CANReadWrite
{
    WRITE = 0x00,       /* = rtr = 0 corresponds to Write Cmd		*/
    READ = 0x01		    /* = rtr = 1 corresponds to Read Req Cmd	*/

};
