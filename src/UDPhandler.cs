using TelmeTec;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace BmCom
{
    public class UDPhandler
    {
        private System.Threading.Thread ListenThread;
        private ManualResetEvent m_EventStopListenThread;
        private ManualResetEvent m_EventListenThreadStopped;
        private List<BmPacket> ReceivedPackets = new List<BmPacket>();

        public UDPhandler()
        {
            m_EventStopListenThread = new ManualResetEvent(false);
            m_EventListenThreadStopped = new ManualResetEvent(false);
        }

        public void StartListen()
        {
            // Both events are reset first, so a stop signal from a previous run doesn't end the
            // new thread at once.
            m_EventListenThreadStopped.Reset();
            m_EventStopListenThread.Reset();
            ListenThread = new System.Threading.Thread(udpListener);
            ListenThread.Name = "UDP Listen thread";
            ListenThread.IsBackground = true;
            ListenThread.Start();
        }

        public void StopListen()
        {
            m_EventStopListenThread.Set();
            while ((ListenThread != null) && ListenThread.IsAlive)
            {
                ManualResetEvent[] handles = new ManualResetEvent[]
                    {
                        m_EventListenThreadStopped
                    };
                WaitHandle.WaitAll(handles, 20, true);
                // This keeps the UI thread processing messages, such as the listener's BeginInvoke
                // calls, while it waits in 20 ms steps.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        public void udpListener()
        {
            int PORT_NUMBER = BmComApp.Instance.udpServerPortNumber;
            Dictionary<string, Byte[]> LeftOver = new Dictionary<string, Byte[]>();
            UdpClient listener = null;
            IAsyncResult result = null;
            bool udpSuccess = false;

            // With no IPv4 address the thread ends without setting m_EventListenThreadStopped, so
            // StopListen ends on IsAlive instead.
            if (GetLocalIPAddress() == null) { return; } //no network connection, exit

            // Binding is retried every second until it succeeds or the stop event is set; a
            // client whose bind failed is closed.
            do
            {
                try
                {
                    IPEndPoint groupEP = new IPEndPoint(IPAddress.Any, PORT_NUMBER);
                    listener = new UdpClient();
                    listener.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    listener.Client.Bind(groupEP);
                    Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateUdpServerStatusUpdate, PORT_NUMBER, true);
                    udpSuccess = true;
                }
                catch (Exception)
                {
                    if (listener != null) { listener.Close(); }
                    System.Threading.Thread.Sleep(1000);
                }
            } while (udpSuccess == false && !m_EventStopListenThread.WaitOne(0, true));

            while (udpSuccess && !m_EventStopListenThread.WaitOne(0, true))
            {
                try
                {
                    // if there is no pending data. create a IASyncResult and wait
                    if (result == null) { result = listener.BeginReceive(null, null); }
                    // Polling with a 10 ms sleep lets the stop event be checked between receives.
                    if (result.IsCompleted)		// we have received data?
                    {
                        IPEndPoint groupEP = null;
                        Byte[] data = listener.EndReceive(result, ref groupEP);
                        result = null;				// remove result so it can be recreated in the next cycle
                        string ipFrom = groupEP.Address.ToString();
                        
                        //prepend left over data of this sender (if exists)
                        if (LeftOver.ContainsKey(ipFrom))
                        {
                            data = Enumerable.ToArray(Enumerable.Concat(LeftOver[ipFrom], data));
                        }

                        // A frame is SOH, SOHINV, two length bytes, then PacketLength bytes (the
                        // command plus payload), then one checksum byte. So PacketLength + 5 bytes
                        // in all, and at least 6. For example, PacketLength 9 gives a 14-byte
                        // frame with the checksum at index 13.
                        while (data.Length >= 6)
                        {
                            if (data[0] == CtrlChars.SOH && data[1] == CtrlChars.SOHINV)
                            {
                                BmPacket _Bmp = new BmPacket();
                                _Bmp._BloodMixer = BloodMixer.BM550;
                                _Bmp.PacketLength = (UInt16)(data[2] << 8);
                                _Bmp.PacketLength += data[3];
                                if (_Bmp.PacketLength == 0) { data = new Byte[] { }; break; } //invalid length (must include the command byte), discard data
                                // Leaving the loop here keeps the partial frame in data, so it
                                // becomes LeftOver and is prefixed to the sender's next datagram.
                                if ((_Bmp.PacketLength + 5) > data.Length) { break; } //incomplete data, wait for next udp packet
                                _Bmp.Command = data[4];
                                _Bmp.crc = _Bmp.Command;
                                _Bmp.RawData = new Byte[_Bmp.PacketLength - 1];
                                for (int i = 0; i < _Bmp.PacketLength - 1; i++)
                                {
                                    _Bmp.RawData[i] = data[i + 5];
                                    _Bmp.crc += _Bmp.RawData[i];
                                }
                                // On a checksum mismatch nothing is acknowledged, but the frame's
                                // bytes are still skipped below.
                                if (_Bmp.crc == data[_Bmp.PacketLength + 4])
                                {
                                    switch (_Bmp.Command)
                                    {
                                        case (byte)BmCommand.DonationRecord550:
                                            if (packetDecoder.decodeDataCollectionFromBM550(_Bmp))
                                            {
                                                // ReceivedPackets holds only the last logged packet
                                                // per SenderName. Its SeqNo tells a resend from a
                                                // new record.
                                                BmPacket itemToRemove = ReceivedPackets.Where(m => m.SenderName == _Bmp.SenderName).ToList().FirstOrDefault();
                                                // The ACK goes out only after LogToFile succeeds. On
                                                // failure nothing is stored, so the next copy is
                                                // handled as new.
                                                if (itemToRemove == null) { if (DonationFileHandler.LogToFile(_Bmp)) { ReceivedPackets.Add(_Bmp); SendACK(_Bmp.Command, _Bmp.RawData.Take(8).ToArray(), listener, ipFrom); } } /* this is a new packet, store packet and confirm it. */
                                                else if (itemToRemove.SeqNo == _Bmp.SeqNo) { SendACK(_Bmp.Command, _Bmp.RawData.Take(8).ToArray(), listener, ipFrom); } /* seems that the receiver didn't get the ack packet. just confirm it */
                                                else if (DonationFileHandler.LogToFile(_Bmp)) { ReceivedPackets.Remove(itemToRemove); ReceivedPackets.Add(_Bmp); SendACK(_Bmp.Command, _Bmp.RawData.Take(8).ToArray(), listener, ipFrom); } /* this is a new packet, store packet and confirm it. */
                                                // This runs for every decoded packet, including
                                                // repeats that were only re-acknowledged.
                                                Program._mainForm.BeginInvoke(Program._mainForm.m_DelegatePacketCollected, _Bmp);
                                            }

                                            break;
                                        case (byte)BmCommand.UpdateRealTimeStatus550:
                                            RealTimeStatus _RealTimeStatus = packetDecoder.decodeRealTimeDataFromBM550(_Bmp);
                                            if (_RealTimeStatus != null)
                                            {
                                                Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateupdateRealTimeViewer, _RealTimeStatus);
                                            }
                                            break;
                                    }
                                }

                                //remove processed data, continue loop for extracting any other packets within data
                                data = Enumerable.ToArray(Enumerable.Take(Enumerable.Skip(data, _Bmp.PacketLength + 5), data.Length - _Bmp.PacketLength - 5));
                            }
                            else
                            {
                                // Bytes that don't start with the header drop the whole rest of
                                // the buffer, including any frames after them.
                                data = new Byte[] { };
                            }
                        }
                        LeftOver[ipFrom] = data; // incomplete data so save it to be added to this sender's future packets
                    }
                    else { System.Threading.Thread.Sleep(10); }
                }

                catch (Exception)
                {
                    // No exception ends the loop; only the stop event does. A failed receive is
                    // dropped, so the next cycle begins a new one.
                    result = null;
                    System.Threading.Thread.Sleep(100);
                }

            }	// while (udpSuccess && !m_EventStopListenThread.WaitOne(0, true))

            if (listener != null) { listener.Close(); }
            m_EventListenThreadStopped.Set();
            Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateUdpServerStatusUpdate, PORT_NUMBER, false);
        }

        public static string GetLocalIPAddress()
        {
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            return null;
        }

        private void SendACK(byte _cmd, byte[] _data, UdpClient udpClient, String ipTo)
        {
            int i;
            // This is a byte sum that wraps modulo 256. It covers the command, data and ACK, but
            // not the header or length.
            Byte checkSum = _cmd;
            // The ACK frame is the echoed data plus 7 bytes: header 2, length 2, command, ACK byte
            // and checksum. For example, 8 data bytes give a 15-byte frame.
            byte[] ackPacket = new byte[_data.Length + 7];
            // SHD+INVSHD+LENH+LENL+CMD+Data(N)+ACK+CRC
            ackPacket[0] = CtrlChars.SOH;
            ackPacket[1] = CtrlChars.SOHINV;
            // The length counts the command, the data and the ACK byte.
            ackPacket[2] = (byte)(((_data.Length + 2) >> 8) & 0xFF);
            ackPacket[3] = (byte)((_data.Length + 2) & 0xFF);
            ackPacket[4] = _cmd;
            for (i = 0; i < _data.Length; i++) { ackPacket[5 + i] = _data[i]; checkSum += _data[i]; }
            checkSum += CtrlChars.ACK;
            ackPacket[5 + i] = CtrlChars.ACK;
            ackPacket[6 + i] = checkSum;
            // The reply goes to the sender's IP on the configured server port, not to the
            // datagram's source port.
            udpClient.Send(ackPacket, ackPacket.Length, ipTo, BmComApp.Instance.udpServerPortNumber);
        }

    }
}
