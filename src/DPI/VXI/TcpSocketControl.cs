using System;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using DPI.Utilities;


namespace DPI.VXI
{
  /// <summary>
  /// Raw socket server on TCP port 5025 that serves one client at a time. Received bytes go into a
  /// shared queue that GetRxData drains one byte at a time.
  /// </summary>
  internal class TcpSocketControl
  {

    private const int portNum = 5025;

    private TcpListener m_TcpListen;


    Queue<byte> QRxBuffer = new Queue<byte>();

    private Thread tSvrThread;

    NetworkStream m_NetStream = null;

    AutoResetEvent mRxdEvent;

    AccessControl m_AccCtrl;

    public TcpSocketControl(AccessControl acc)
    {
      m_AccCtrl = acc;
      m_TcpListen = new TcpListener(IPAddress.Any, portNum);
      mRxdEvent = new AutoResetEvent(false);
      tSvrThread = new Thread( new ThreadStart(AltRunThread));
      tSvrThread.Start();
    }

    private void AltRunThread()
    {
      byte[] data = new byte[256];

      while (true)
      {

        // start the listener, we accept one connection at a time    
        m_TcpListen.Start();

        // try to get an incoming connection
        // we are blocked until a connection arrives
        TcpClient tcpClient = m_TcpListen.AcceptTcpClient();

        // a new client just connected to us
        m_NetStream = tcpClient.GetStream();

        // Since we only accept one client we stop the listener until
        // the current client disconnects
        m_TcpListen.Stop();

        IPEndPoint RemoteEp = (IPEndPoint)tcpClient.Client.RemoteEndPoint;
        // The link is recorded before the access check, so rejected clients are passed to AddLink
        // too.
        AddLink(RemoteEp.Address);

        // Only WRITE_ALLOWED admits the client. With no AccessControl, every client is closed.
        if (!CheckAccessControl(RemoteEp.Address))
        {
          tcpClient.Close();
          continue;
        }

        try
        {

          int byteCount;
          // Receive returns 0 on an orderly close, which ends the loop. Socket exceptions are
          // swallowed and the finally block cleans up.
          while ((byteCount = tcpClient.Client.Receive(data)) != 0)
          {
            if (byteCount > 0)
            {

              // signal new Rxd data available
              lock (QRxBuffer)
              {
                for (int i = 0; i < byteCount; i++)
                {
                  QRxBuffer.Enqueue(data[i]);
                }
                // add CR to end to cause end of string packet, 
                // but not posting the event
                QRxBuffer.Enqueue(0x0d);
              }
              mRxdEvent.Set();

            }
          }
        }
        catch (Exception)
        {
        }

        // we only get here when client closed 
        finally
        {
          m_NetStream.Close();
          m_NetStream = null;

          tcpClient.Client.Close();
          tcpClient.Close();

          // The NUL marks the disconnect in the byte stream for the reader.
          lock (QRxBuffer) QRxBuffer.Enqueue(0x00);  // null terminator

          mRxdEvent.Reset();

        }
      }
    }


    /// <summary>
    /// ASCII encoding turns non-ASCII characters into '?'. Unlike the byte overload, write errors
    /// reach the caller.
    /// </summary>
    public void Send(string sendStr)
    {
      if (m_NetStream != null)
      {
        Byte[] sendBytes = UTF8Encoding.ASCII.GetBytes(sendStr);
        m_NetStream.Write(sendBytes, 0, sendBytes.Length);
      }
    }
    public void Send(byte[] TxData)
    {
      if (m_NetStream != null)
      {
        try
        {
          m_NetStream.Write(TxData, 0, TxData.Length);
        }
        catch (Exception)
        {
        }
      }
    }
    /// <summary>
    /// Blocks until a byte is queued. With Ethernet disabled it sleeps one second and returns 0, so
    /// the caller keeps polling.
    /// </summary>
    public byte GetRxData()
    {
      if (!Program.MyInstrument.EthernetEnabled)
      {
        Thread.Sleep(1000);
        return 0;
      }
      else
      {
        while (true)
        {
          lock (QRxBuffer)
          {
            if (QRxBuffer.Count != 0)
            {
              return QRxBuffer.Dequeue();
            }
          }
          // Waits outside the lock so the listener thread can enqueue. The loop checks the queue
          // again after each wake.
          mRxdEvent.WaitOne();
        }
      }
    }
    private bool CheckAccessControl(System.Net.IPAddress ip)
    {
      string IpString = ip.ToString();
      if (m_AccCtrl != null)
      {
        AccessControl.E_CREATE_LINK_RESP respCode;
        respCode = m_AccCtrl.CheckAccessControl(IpString);
        if (respCode == AccessControl.E_CREATE_LINK_RESP.WRITE_ALLOWED)
        {
          return (true);
        }
      }
      return false;

    }

    private void AddLink(System.Net.IPAddress ipAddr)
    {
      if (m_AccCtrl != null)
      {
        m_AccCtrl.AddLink(ipAddr, "TCP");
      }
    }
    private void NewRunThread()
    {


      while (true)
      {

        // start the listener, we accept one connection at a time    
        m_TcpListen.Start();

        // try to get an incoming connection
        // we are blocked until a connection arrives
        TcpClient tcpClient = m_TcpListen.AcceptTcpClient();

        // a new client just connected to us
        m_NetStream = tcpClient.GetStream();

        // Since we only accept one client we stop the listener until
        // the current client disconnects
        m_TcpListen.Stop();
        try
        {
          using (StreamReader reader = new StreamReader(new NetworkStream(tcpClient.Client)))
          {
            char[] cBuff = new char[512];
            int readCount;

            while ((readCount = reader.Read(cBuff, 0, cBuff.Length)) > 0)
            {
              Byte[] sendBytes = UTF8Encoding.ASCII.GetBytes(cBuff);
              // signal new Rxd data available
              for (int i = 0; i < readCount; i++)
              {
                QRxBuffer.Enqueue(sendBytes[i]);
              }
              QRxBuffer.Enqueue(0x0d);
              mRxdEvent.Set();

            }
          }
        }
        catch (Exception)
        {
        }

        // we only get here when client closed or aborted
        finally
        {
          m_NetStream.Close();
          m_NetStream = null;

          QRxBuffer.Enqueue(0x06);       // ACK
          mRxdEvent.Set();

        }
      }
    }


  }
}
