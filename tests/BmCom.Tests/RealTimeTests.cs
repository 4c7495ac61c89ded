/*
 * Checks the BM550 real-time status path. 'G' frames sent over UDP must open the real-time
 * overview with one viewer per mixer and update that viewer in place. The packetDecoder functions
 * must turn away frames that are too short and map an unknown mode byte to UNKNOWN. Status builds
 * a frame in the layout the decoder reads, so the UI test and the decoder tests share that layout.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using net.gartaren.BmCom;
using Xunit;

namespace BmCom.Tests
{
    [Collection("App")]
    public class RealTimeTests
    {
        /// <summary>A 'G' status: identity, mode, vol, set, flow, event bits, "HH:MM".</summary>
        private static byte[] Status(string name, DONATION_PROGRESSMODE mode, ushort vol, ushort set, ushort flow, ushort events, string time)
        {
            // After the name come one mode byte, four two-byte numbers in host byte order and five
            // ASCII time characters: 14 bytes in all.
            return App.Cat(App.Name(name), new[] { (byte)mode }, BitConverter.GetBytes(vol), BitConverter.GetBytes(set),
                BitConverter.GetBytes(flow), BitConverter.GetBytes(events), Encoding.ASCII.GetBytes(time));
        }

        [Fact]
        public void StatusOverUdpIsShownInOneViewerPerMixer()
        {
            FormMain f = App.Start();
            try
            {
                // Takes the UDP label from whichever status strip holds it.
                var udp = f.Controls.OfType<StatusStrip>().Select(s => s.Items["toolStripStatusLabelUdp"]).Single(l => l != null);
                // The mixer sends only after the UDP server reports running.
                Assert.True(App.Pump(() => udp.Text.EndsWith(CurrentCulture._Sentences.FormMain_ToolStrip_UdpRunning)));
                // The lambda reads _FormRealTimeOverview on each call, so it works once the
                // overview has been created by the first frame.
                Func<string, Control[]> find = name => f._FormRealTimeOverview.Controls.Find(name, true);
                Func<string, string> text = name => find(name).Single().Text;
                using (Mixer m = new Mixer())
                {
                    // Events: bit 0 internal battery error and bit 5 battery low.
                    m.Send((byte)'G', Status("MIX550", DONATION_PROGRESSMODE.DONATE, 250, 500, 12, 0x0021, "12:34"));
                    // The overview appears on the first frame; exactly one labelStatus means one
                    // viewer.
                    Assert.True(App.Pump(() => f._FormRealTimeOverview != null && find("labelStatus").Length == 1));
                    Assert.True(f._FormRealTimeOverview.Visible);
                    // A new viewer shows the mode, not the "Status" caption.
                    Assert.Equal(CurrentCulture._Sentences.FormRealTimeViewer_DONATION_PROGRESSMODE_DONATE, text("labelStatus"));
                    Assert.EndsWith(" MIX550", text("labelIdentity"));
                    Assert.Equal(new[] { "250", "500", "12", "12:34" }, new[] { text("labelVolCtr"), text("labelSetCtr"), text("labelFlowCtr"), text("labelTimeCtr") });
                    // 250 of a set volume of 500 gives 50 on the progress bar.
                    Assert.Equal(50, find("progressBar1").OfType<ProgressBar>().Single().Value);
                    // With two event bits set, the label shows a count rather than an event text.
                    Assert.Equal("2 " + CurrentCulture._Sentences.FormRealTimeViewer_Message_Events_Received, text("labelEvent").Trim());

                    // The same mixer again: the same viewer is updated. Bit 9 (high byte): flow low.
                    m.Send((byte)'G', Status("MIX550", DONATION_PROGRESSMODE.PAUSE, 300, 500, 3, 0x0200, "12:35"));
                    Assert.True(App.Pump(() => text("labelVolCtr") == "300"));
                    // The second frame from MIX550 did not add a viewer.
                    Assert.Single(find("labelStatus"));
                    Assert.Equal(CurrentCulture._Sentences.FormRealTimeViewer_DONATION_PROGRESSMODE_PAUSE, text("labelStatus"));
                    // With a single event bit, the label shows that event's own text.
                    Assert.Equal(CurrentCulture._Sentences.FormRealTimeViewer_Event_FlowLow, text("labelEvent"));
                    Assert.Equal("12:35", text("labelTimeCtr"));
                }
            }
            finally
            {
                // The overview is its own form, so it is closed here as well as stopping the main
                // window.
                if (f._FormRealTimeOverview != null) f._FormRealTimeOverview.Close();
                App.Stop(f);
            }
        }

        [Fact]
        public void Bm550DecoderRejectsShortFramesAndClampsTheMode()
        {
            Func<byte[], BmPacket> packet = d => new BmPacket { RawData = d };
            // Mode byte 13 must be decoded as UNKNOWN.
            byte[] g = Status("AB", (DONATION_PROGRESSMODE)13, 1, 2, 3, 0, "08:15");
            // 21 bytes is one short of the 22 that an eight-byte name plus 14 needs, so the
            // decoder returns null.
            Assert.Null(packetDecoder.decodeRealTimeDataFromBM550(packet(g.Take(21).ToArray())));
            var r = packetDecoder.decodeRealTimeDataFromBM550(packet(g));
            Assert.Equal("AB", r.MixerIdentity);
            Assert.Equal(DONATION_PROGRESSMODE.UNKNOWN, r.mode);
            Assert.Equal("08:15", r.datetime);

            // 12 bytes are only a name and a sequence number with no record text, so they are
            // refused.
            Assert.False(packetDecoder.decodeDataCollectionFromBM550(packet(new byte[12])));
            var f = packet(App.Cat(App.Name("MIX550"), new byte[] { 1, 2, 0, 0 }, new[] { (byte)'x' }));
            Assert.True(packetDecoder.decodeDataCollectionFromBM550(f));
            // Sequence bytes 1, 2, 0, 0, low byte first: 1 + 2 × 256 = 513.
            Assert.Equal(513u, f.SeqNo);
        }
    }
}
