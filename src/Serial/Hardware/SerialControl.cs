/*
 * Runs a serial port with one thread for sending and one for receiving. The constructor applies
 * the instrument's saved port settings, opens the port and only then starts both threads. SendLine
 * appends bytes to a shared list and signals the send thread, which empties the list and writes it
 * to the port. The receive thread reads one byte at a time into a shared queue and signals
 * GetRxData, which blocks until a byte is there. In diagnostics mode, bytes in both directions are
 * passed to a log view. Dispose closes the port and stops both threads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Threading;
using DPI;
using DPI.Controls;
using DPI.View;

namespace Serial.Hardware
{
    public class SerialControl : IDisposable
    {
        //  Constants -
        private const int MAX_DATA_LENGTH=32;
        private const int MAX_PACKET_LENGTH=36;
        /// <summary>
        /// Once the send list holds this many bytes, SendLine drops new data.
        /// </summary>
        private const int MAX_TX_BUFFER_LEN=100000;

        //  Threads -
        private Thread tRxSerial;
	    private SerialPort com;

        //  Variables -
	    static private bool DiagnosticsMode;
        private bool disposed;

        //  Triggers -
        private AutoResetEvent mSerialCharRxd;
        private Thread tTxUsb;
        private AutoResetEvent mTxNeeded;

        //  Buffers -
        private Queue<byte> QRxBuffer = new Queue<byte>();
        List<byte> TxBuffer = new List<byte>();

        //	Constructor -
        public SerialControl()
        {
       // Establish connection
            com = new SerialPort("COM1", 9600, Parity.None, 8, StopBits.One);

            //  Initialise the Event Handlers
            mSerialCharRxd = new AutoResetEvent(false);
			mTxNeeded = new AutoResetEvent(false);
       
            // Opens the port before the threads start, so the first read finds it open.
            Initialise();
			//  Initialise Tx Thread
	        tTxUsb = new Thread(new ThreadStart(tAppTxUsb));
	        tTxUsb.Start();
	
            //  Initialise the Rx Thread
            tRxSerial = new Thread(new ThreadStart(tAppRxSerial));
            tRxSerial.Start();
	    }

        public void Initialise()
        {
            int index = 0;
            int baud = 0;
            Handshake hand_shake = Handshake.None;

            //BaudRate
            index = Program.MyInstrument.GetRS232BaudRate();
            // Setting indexes 0 to 6 map to 2400 to 115200 baud; for example, 3 gives 19200. Any
            // other index leaves 0, which the BaudRate setter rejects with an exception.
            if (index == 0)
            {
                baud = 2400;
            }
            else if (index == 1)
            {
                baud = 4800;
            }
            else if (index == 2)
            {
                baud = 9600;
            }
            else if (index == 3)
            {
                baud = 19200;
            }
            else if (index == 4)
            {
                baud = 38400;
            }
            else if (index == 5)
            {
                baud = 57600;
            }
            else if (index == 6)
            {
                baud = 115200;
            }



            //Flow Control
            switch(Program.MyInstrument.GetRS232FlowControl())
            {
                // Unknown flow-control settings fall back to no handshake.
                case 0:
                hand_shake = Handshake.None;
                break;

                case 1:
                hand_shake = Handshake.XOnXOff;
                break;

                case 2:
                hand_shake = Handshake.RequestToSend;
                break;

                default:
                hand_shake = Handshake.None;
                break;
            }

            //Parity
            Parity parity = Parity.None;
            index = Program.MyInstrument.GetRS232Parity();
            if (index == 0) parity = Parity.None;
            else if (index == 1) parity = Parity.Odd;
            else if (index == 2) parity = Parity.Even;

            //Data Bits
            int data_bits = 8;
            index = Program.MyInstrument.GetRS232DataBits();
            data_bits = 8;

            //Stop Bits
            StopBits stop_bits = StopBits.One;
            index = Program.MyInstrument.GetRS232StopBits();
            stop_bits = StopBits.One;

            // When reconfiguring, pending bytes in both directions are discarded and the port is
            // closed, then there is a 1000 ms pause before the new settings are applied and the
            // port is reopened. While it is closed, the receive thread's reads fail and are
            // retried.
            if (com.IsOpen)
            {
                com.DiscardInBuffer();
                com.DiscardOutBuffer();
                com.Close();
                Thread.Sleep(1000);
            }

            //settings
            com.BaudRate = baud;
            com.Parity = parity;
            com.DataBits = data_bits;
            com.StopBits = stop_bits;
            com.Handshake = hand_shake;
            // Minus one is SerialPort.InfiniteTimeout, so reads and writes block until they
            // finish.
            com.ReadTimeout = -1;
            com.WriteTimeout = -1;

            com.Open();
        }

        public byte GetRxData()
        {
            // Loops because the event may have been set for a byte that is already taken, so the
            // count is checked again after each wake. Bytes come out in the order they arrived.
            while (true)
            {
	            if (QRxBuffer.Count != 0)
	            {
		            // Buffer has some hex		
			        Monitor.Enter(QRxBuffer);
			        byte RxHex=QRxBuffer.Dequeue();
			        Monitor.Exit(QRxBuffer);
			        return(RxHex);
	            }
	            else
	            {
		            // Wait for more buffer
		            mSerialCharRxd.WaitOne();
	            }
            }
        }

        //  Diagnostics mode -
        public bool DkDiagnosticsMode
        {
            set
            {
                DiagnosticsMode=value;
            }
            get
            {
                return(DiagnosticsMode);
            }
        }


	    //  Send Data Function -
	    public bool SendLine(byte[] TxData)
	    {
		    //  put data in buffer and set event
            if (TxBuffer.Count < MAX_TX_BUFFER_LEN)
            {
                Monitor.Enter(TxBuffer);
                TxBuffer.AddRange(TxData);
                Monitor.Exit(TxBuffer);

                mTxNeeded.Set();
            }
            return (true);
        }

	    /// <summary>
	    /// Runs on the send thread only.
	    /// </summary>
	    private void Send(byte[] TxData)
	    {
		    try
		    {
			    //  Write the data
			    com.Write(TxData, 0, TxData.Length);
		    }
		    catch (TimeoutException)
		    {
			    com.DiscardOutBuffer();
		    }
		    catch (InvalidOperationException)
		    {
			    // The port is closed, for example while it is being reconfigured, so the data is
			    // dropped.
		    }
		    catch
		    {
			    throw;
		    }

		    //  If diagnostics mode is enabled, update the diagnostics log
            if (DkDiagnosticsMode)
            {
                //  update the diagnostics log with the sent bytes -
                DMainView.mSerialDiagnosticsView.UpdateLog(TxData, DView.eLogStatus.TRANSMIT);
            }

	    }

	    // ********************************************************************
        //  Functions of threads -
        // ********************************************************************
        private void tAppTxUsb()
	    {
		    // Copying and clearing under the lock lets SendLine keep appending while the write
		    // runs, and calls made in between are merged into one write. A Set made before WaitOne
		    // is kept by the AutoResetEvent, so no request is lost.
		    while(true)
		    {
			    // Has buffer
			    if (TxBuffer.Count!=0)
			    {
				    // Buffer has some chars
				    Monitor.Enter(TxBuffer);
                    byte[] TxData = TxBuffer.ToArray();
				    TxBuffer.Clear();
				    Monitor.Exit(TxBuffer);
				    Send(TxData);
			    }
			    else
			    {
				    // Wait for more buffer
				    mTxNeeded.WaitOne();
			    }
		    }
	    }

        private void tAppRxSerial()
        {
            byte[] RxBuf = new byte[2];
            int BytesRead = 0;

            try
            {
                while (true)
                {
                    try
                    {
                        // The counter becomes nonzero only when a byte was actually read, so the
                        // signal and log below happen only for real data.
                        BytesRead += com.Read(RxBuf, 0, 1);

                        Monitor.Enter(QRxBuffer);
                        QRxBuffer.Enqueue(RxBuf[0]);
                        Monitor.Exit(QRxBuffer);
                    }
                    catch
                    {
                        // Any read failure is swallowed and retried after 100 ms.
                        System.Threading.Thread.Sleep(100);
                    }

                    if (BytesRead > 0)
                    {
                        mSerialCharRxd.Set();
                        BytesRead--;

                        if (DkDiagnosticsMode)
                        {
                            DMainView.mSerialDiagnosticsView.UpdateLog(RxBuf[0], DView.eLogStatus.RECEIVE);
                        }
                    }
                }
            }
            catch (IOException)
            {
                Thread.CurrentThread.Abort();
            }
            catch (ObjectDisposedException)
            {
                if (tRxSerial != null)
                {
                    tRxSerial = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        public void Close()
        {
            Dispose(true);
        }

        /// <summary>
        /// Closes the port if open and stops both threads. A later call does nothing further.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // The port is closed first so the blocking read fails. Abort then ends each
                    // thread and Join waits for it; an abort raised inside the bare catch is
                    // raised again when that catch ends.
                    if (com != null && com.IsOpen)
                    {
                        com.Close();
                    }
                    if (tRxSerial != null)
                    {
                        tRxSerial.Abort();
                        tRxSerial.Join();
                    }
                    if (tTxUsb != null)
                    {
                        tTxUsb.Abort();
                        tTxUsb.Join();
                    }
                    disposed = true;
                }
            }
        }
    }
}
