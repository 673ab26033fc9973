/*
 * Drives the USB driver against a reader whose folder comes from ZKFP_READER. Each test instance
 * creates a fresh temporary folder, points the variable at it, writes one file per finger capture
 * and calls the driver. Enroll runs the blocking enrollment while a WinForms timer closes any open
 * form and counts it as a prompt. The assertions then check the returned rows, the prompt count
 * and the error events gathered from ErrorConnectingDevice.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DeviceConnections;
using Xunit;

namespace ZkUSB_SLK.Tests
{
    /// <summary>
    /// Joins the driver to the stand-in reader as the example does. Each file written to the
    /// reader's folder is one finger laid on it; the driver's message boxes are answered by a
    /// timer and counted.
    /// </summary>
    public class ZkUSB_SLKTests : IDisposable
    {
        /// <summary>
        /// A random name under the temp folder keeps runs from seeing each other's files.
        /// </summary>
        private readonly string readerFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own device,
        /// folder, error list and prompt count.
        /// </summary>
        private readonly ZkUSB_SLK device = new ZkUSB_SLK("7", "USB reader", "", 0, "", 0, true, 1, true, false, false, false, false, false, 0);
        private readonly List<DeviceConnErrorEventArgs> errors = new List<DeviceConnErrorEventArgs>();
        private int prompts;

        public ZkUSB_SLKTests()
        {
            Directory.CreateDirectory(readerFolder);
            // The variable is process-wide and the reader looks it up on every call, so setting it
            // here, before any ConnectCOM, decides which folder supplies the captures.
            Environment.SetEnvironmentVariable("ZKFP_READER", readerFolder);
            device.ErrorConnectingDevice += (sender, e) => errors.Add(e);
        }

        public void Dispose()
        {
            // Clearing the variable before deleting the folder leaves no reader pointing at a
            // missing folder.
            Environment.SetEnvironmentVariable("ZKFP_READER", null);
            Directory.Delete(readerFolder, true);
        }

        private void LayFingers(params byte[] fingers)
        {
            for (int i = 0; i < fingers.Length; i++)
            {
                // The names 000, 001 and so on sort in write order under the reader's ordinal
                // sort, so captures arrive in argument order. Each file is 500 copies of one byte,
                // so equal bytes give identical files and matching templates, while different
                // bytes do not.
                File.WriteAllBytes(Path.Combine(readerFolder, i.ToString("D3")), Enumerable.Repeat(fingers[i], 500).ToArray());
            }
        }

        private DataTable Enroll()
        {
            // A Forms timer ticks only while a message loop runs on this thread, so its ticks fire
            // every 100 ms inside any modal loop the driver enters during the synchronous call
            // below.
            Timer okButton = new Timer { Interval = 100 };
            okButton.Tick += (sender, e) =>
            {
                // The list copy is needed because closing a form removes it from
                // Application.OpenForms, which would otherwise change the collection during the
                // foreach.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    prompts++;
                    form.Close();
                }
            };
            okButton.Start();
            try
            {
                return device.ReadFingerPrintZKUSBv10();
            }
            finally
            {
                // Stopping in finally keeps the timer of a finished enrollment from closing forms
                // during the next one.
                okButton.Stop();
            }
        }

        [Fact]
        public void EnrollsOneFingerFromThreeCaptures()
        {
            // Three captures of the same finger; the test expects one row at index 0 holding a
            // valid Base64 template, two prompts and no error events.
            LayFingers(1, 1, 1);
            Assert.True(device.ConnectCOM());

            DataTable fingerPrints = Enroll();

            DataRow row = Assert.Single(fingerPrints.Rows.Cast<DataRow>());
            Assert.Equal(0, row["index"]);
            Assert.NotEmpty(Convert.FromBase64String((string)row["template"]));
            Assert.Equal(2, prompts);
            Assert.Empty(errors);
        }

        [Fact]
        public void CaptureOfAnotherFingerIsAskedAgainAndNotCounted()
        {
            // The second capture is a different finger; the expected prompt count rises from two
            // to three, while the result is still one row.
            LayFingers(1, 2, 1, 1);
            Assert.True(device.ConnectCOM());

            Assert.Single(Enroll().Rows.Cast<DataRow>());
            Assert.Equal(3, prompts);
        }

        [Fact]
        public void FingerAlreadyEnrolledOnTheConnectionIsRejected()
        {
            // The seven files split as three, one and three. The lone repeat of finger 1 is
            // expected to be refused with an empty table, which leaves finger 2's three captures
            // for the third enrollment.
            LayFingers(1, 1, 1, 1, 2, 2, 2);
            Assert.True(device.ConnectCOM());

            Assert.Single(Enroll().Rows.Cast<DataRow>());
            Assert.Empty(Enroll().Rows);
            Assert.Single(Enroll().Rows.Cast<DataRow>());
        }

        [Fact]
        public async Task EnrollmentEndsWithNoRowWhenNoFingerIsLaid()
        {
            Assert.True(device.ConnectCOM());

            // Running off the test thread means a hang shows up as the 60-second delay winning
            // WhenAny, instead of stalling the run.
            Task<DataTable> enrollment = Task.Run(() => device.ReadFingerPrintZKUSBv10());

            Assert.Same(enrollment, await Task.WhenAny(enrollment, Task.Delay(TimeSpan.FromSeconds(60))));
            Assert.Empty((await enrollment).Rows);
        }

        [Fact]
        public void ConnectWithNoReaderAttachedAnswersFalse()
        {
            // With the variable cleared, the reader finds no device, and the test expects a false
            // return with no error event.
            Environment.SetEnvironmentVariable("ZKFP_READER", null);

            Assert.False(device.ConnectCOM());
            Assert.Empty(errors);
        }

        [Fact]
        public void DisconnectRaisesDisconnectedDevice()
        {
            Assert.True(device.ConnectCOM());
            string disconnected = null;
            // Subscribing after connecting means only the disconnection can set the captured id.
            device.DisconnectedDevice += (sender, idDevice) => disconnected = idDevice;

            Assert.True(device.Disconnect());
            Assert.Equal("7", disconnected);
        }

        [Fact]
        public void UnsupportedOperationsReportTheirLastError()
        {
            // Called without connecting. Seven calls are expected to produce eight error texts, so
            // at least one call reports more than once, and each text is one of
            // GetStringFromLastError's results.
            Assert.False(device.Beep(100));
            Assert.True(device.SetUserTZ(1, new System.Collections.ArrayList()));
            Assert.False(device.DeleteEnrollData(1, 0));
            Assert.Equal(string.Empty, device.ReadFingerPrint());
            Assert.True(device.SetAccessPeriodOfTime(DateTime.Now, DateTime.Now, DateTime.Now, DateTime.Now, DateTime.Now, DateTime.Now));
            DataTable fingerPrints = device.GetEnrollDataStr(1, 1, 0);
            // Expects the same two columns that AccessUtils.GenerateFingerStrTable creates.
            Assert.Equal(new[] { "index", "template" }, fingerPrints.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Empty(fingerPrints.Rows);
            Assert.Empty(device.GetNewRecords().Rows);

            Assert.All(errors, e => Assert.Equal("7", e.IdDevice));
            Assert.Equal(new[]
            {
                "O dispositivo não suporta esta operação!",
                "O dispositivo não suporta esta operação!",
                "Não foi possível apagar a impressão digital!",
                "Não foi possível comunicar com o dispositivo!",
                "Não foi possível definir o período de acesso!",
                "O dispositivo não suporta esta operação!",
                "O dispositivo não suporta esta operação!",
                "O dispositivo não suporta esta operação!",
            }, errors.Select(e => e.Error));
        }
    }
}
