/*
 * Connects to a ZK USB fingerprint reader through the libzkfpcsharp zkfp2 API and enrolls one
 * finger as a Base64 template, as one implementation of the DeviceConnection contract. ConnectCOM
 * initializes the library, opens the first reader, creates an in-memory template cache and sizes
 * the image buffer. ReadFingerPrintZKUSBv10 then uses those handles and buffers to take three
 * captures, merge them and return the result in a DataTable, and Disconnect releases them. The
 * enrollment state (capture slots, counters, template ids) lives in instance fields shared by
 * these three methods, reset by ConnectCOM and again at the start of each enrollment. Most other
 * overrides make no zkfp2 call; they record an error, raise ErrorConnectingDevice and return a
 * fixed value.
 */
using System;
using System.Collections;
using System.Data;
using System.Threading;
using libzkfpcsharp;
using DeviceConnections;
using AccessUtils;
using System.Windows.Forms;

namespace ZkUSB_SLK
{
    /// <summary>
    /// Implements the DeviceConnection overrides for a USB reader reached through zkfp2. Its
    /// identity and type fields are set in the constructor, and its zkfp2 handles are set in
    /// ConnectCOM.
    /// </summary>
    public class ZkUSB_SLK : DeviceConnection
    {
        #region Global variables

        /// <summary>
        /// Handle of the reader opened by ConnectCOM. It is IntPtr.Zero until then and is passed to
        /// every capture and parameter call.
        /// </summary>
        private IntPtr mDevHandle = IntPtr.Zero;
        /// <summary>
        /// Handle of the in-memory template cache from zkfp2.DBInit. ReadFingerPrintZKUSBv10 uses
        /// it for identify, match, merge and add.
        /// </summary>
        private IntPtr mDBHandle = IntPtr.Zero;

        /// <summary>
        /// Number of captures of the same finger that are merged into one template. It is also the
        /// length of RegTmps and the total used to count down the remaining captures in the prompt.
        /// </summary>
        private const int REGISTER_FINGER_COUNT = 3;
        /// <summary>
        /// Milliseconds slept after each capture attempt that does not return ZKFP_ERR_OK.
        /// </summary>
        private const int CAPTURE_POLL_INTERVAL = 200;
        /// <summary>
        /// Limit in milliseconds on the summed poll intervals without a good capture, after which
        /// enrollment gives up.
        /// </summary>
        private const int CAPTURE_TIMEOUT = 30000;

        /// <summary>
        /// Image buffer for AcquireFingerprint, allocated in ConnectCOM as width times height bytes
        /// using the size read from the reader.
        /// </summary>
        byte[] FPBuffer;
        /// <summary>
        /// Captures accepted so far in the current enrollment. It indexes the next free RegTmps
        /// slot and is reset to 0 on connect, at enrollment start and after the third capture.
        /// </summary>
        int RegisterCount = 0;
        /// <summary>
        /// Holds the accepted captures. ConnectCOM fills the outer array with 2048-byte slots, so
        /// the slots are null before the first successful connect.
        /// </summary>
        byte[][] RegTmps = new byte[REGISTER_FINGER_COUNT][];
        /// <summary>
        /// Receives the merged template from DBMerge. Only its first cbRegTmp bytes are added to
        /// the cache and encoded.
        /// </summary>
        byte[] RegTmp = new byte[2048];
        /// <summary>
        /// Receives each new capture's template before it is identified, matched and copied into a
        /// RegTmps slot.
        /// </summary>
        byte[] CapTmp = new byte[2048];

        /// <summary>
        /// Passed by ref to AcquireFingerprint as the buffer size, and then used as the length
        /// copied out of CapTmp. That is why it is set back to 2048 before every call.
        /// </summary>
        int cbCapTmp = 2048;
        /// <summary>
        /// Length of the merged template as written by DBMerge. It limits the bytes passed to
        /// BlobToBase64.
        /// </summary>
        int cbRegTmp = 0;
        /// <summary>
        /// Id given to the next merged template added to the cache. It starts at 1 on each connect
        /// and grows by one per successful merge.
        /// </summary>
        int iFid = 1;

        /// <summary>
        /// Image width and height read from the reader in ConnectCOM. Their product sizes FPBuffer.
        /// </summary>
        int mfpWidth = 0;
        int mfpHeight = 0;
        
        #endregion
       
        #region Constructor

        /// <summary>
        /// Forwards the connection settings to DeviceConnection, passing false and an empty string
        /// for two base parameters this reader does not take from its caller. It then tags the
        /// instance as ZkUSB_SLK for both type fields and gives it an empty _kspIdDevRelations
        /// table.
        /// </summary>
        public ZkUSB_SLK(string idDevice,
                        string name,
                        string location,
                        int password,
                        string ip,
                        int port,
                        bool enable,
                        int machineNumber,
                        bool timeDevice,
                        bool accessDevice,
                        bool deleteMovimentsAfterImport,
                        bool isIntegrated,
                        bool needCardConversion,
                        bool needSentTwoCards,
                        int numberToAddTwoCards)

            : base(idDevice,
                    name,
                    location,
                    password,
                    ip,
                    port,
                    enable,
                    machineNumber,
                    timeDevice,
                    accessDevice,
                    false,
                    "",
                    deleteMovimentsAfterImport,
                    isIntegrated,
                    needCardConversion,
                    needSentTwoCards,
                    numberToAddTwoCards)
        {
            _timeTrackDeviceType = TimeTrackDevicesType.ZkUSB_SLK;
            _deviceType = DevicesType.ZkUSB_SLK;
            _kspIdDevRelations = new Hashtable();
        }
        #endregion

        #region DeviceUSBConnection Members

        /// <summary>
        /// Empty handler: a finger leaving or touching the reader triggers no action here.
        /// </summary>
        public void CtrlBioUSB_OnFingerLeaving(object sender, EventArgs e)
        {

        }

        public void CtrlBioUSB_OnFingerTouching(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns _connected, which becomes true only when Init succeeds, at least one reader is
        /// found, device 0 opens and the template cache is created. Any exception instead reports
        /// ERROR_NODEVICE and returns false.
        /// </summary>
        public override bool ConnectCOM()
        {
            try
            {
                int ret = zkfperrdef.ZKFP_ERR_OK;

                int nCount;
                // Init must succeed before any other zkfp2 call. On every failure path after it,
                // CloseDevice, once the device is open, and Terminate undo what was opened, so a
                // later ConnectCOM starts from a clean state.
                if ((ret = zkfp2.Init()) == zkfperrdef.ZKFP_ERR_OK)
                {
                    // Only the first reader, index 0, is opened, however many are attached.
                    nCount = zkfp2.GetDeviceCount();
                    // With a count of zero or less, the library is released again and the method
                    // returns false without opening anything.
                    if (nCount > 0)
                    {
                        if ((mDevHandle = zkfp2.OpenDevice(0)) == IntPtr.Zero)
                        {
                            base.LogMessage("OpenDevice fail");
                            zkfp2.Terminate();
                            _connected = false;
                            return false;

                        }
                        // The in-memory template database is used during enrollment for duplicate
                        // lookup, matching and merging. If it cannot be created, the device just
                        // opened is closed and its handle cleared, and the library is released,
                        // so no open handle is left behind.
                        if ((mDBHandle = zkfp2.DBInit()) == IntPtr.Zero)
                        {
                            base.LogMessage("Init DB fail");
                           
                            zkfp2.CloseDevice(mDevHandle);
                            mDevHandle = IntPtr.Zero;
                            zkfp2.Terminate();
                            _connected = false;
                            return false;
                        }
                        // Enrollment counters and the id sequence restart with every connect, in
                        // step with the fresh, empty cache just created.
                        RegisterCount = 0;
                        cbRegTmp = 0;
                        iFid = 1;
                        // Each connect replaces the capture slots with new 2048-byte arrays, the
                        // same size as CapTmp, so no bytes from an earlier connection stay in
                        // them.
                        for (int i = 0; i < REGISTER_FINGER_COUNT; i++)
                        {
                            RegTmps[i] = new byte[2048];
                        }


                        // paramValue receives a 4-byte value that ByteArray2Int turns into an int.
                        // size is passed by ref, which is why it is set back to 4 before the
                        // second call.
                        byte[] paramValue = new byte[4];
                        int size = 4;

                        // get fp image size
                        zkfp2.GetParameters(mDevHandle, 1, paramValue, ref size);
                        zkfp2.ByteArray2Int(paramValue, ref mfpWidth);

                        size = 4;

                        zkfp2.GetParameters(mDevHandle, 2, paramValue, ref size);
                        zkfp2.ByteArray2Int(paramValue, ref mfpHeight);

                        // For example, a 300 by 400 image gives a 120000-byte buffer, which
                        // AcquireFingerprint fills on every poll.
                        FPBuffer = new byte[mfpWidth * mfpHeight];
                        // This is the only place where _connected becomes true.
                        _connected = true;

                    }
                    else
                    {
                        zkfp2.Terminate();
                        _connected = false;
                        base.LogMessage("No device connected!");

                    }
                }
                else
                {
                    // Init itself failed, so nothing was opened and Terminate is not called on
                    // this path.
                    _connected = false;
                    base.LogMessage("Initialize fail, ret=" + ret + " !");
                }

                return _connected;
            }
            catch
            {
                // Any exception during connect is reported as ERROR_NODEVICE through the
                // ErrorConnectingDevice event, with this device's id, name and ip, and the caller
                // gets false.
                _lastError = LastError.ERROR_NODEVICE;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Marks the device disconnected first, then frees the template database, closes the
        /// device, releases the library and reports the disconnection. mDevHandle and mDBHandle
        /// keep their old values, so a new ConnectCOM is needed before the next enrollment.
        /// </summary>
        public override bool Disconnect()
        {
            try
            {
               
                _connected = false;
                zkfp2.DBFree(mDBHandle);
                zkfp2.CloseDevice(mDevHandle);
                zkfp2.Terminate();
                
                // DisconnectedDevice is raised only after DBFree, CloseDevice and Terminate have
                // all returned without throwing.
                DisconnectedDevice(this, _idDevice);
                return true;
            }
            catch
            {
                // If any release call throws, the remaining ones are skipped and
                // DisconnectedDevice is not raised. _connected has already been set to false by
                // then.
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Returns true without any zkfp2 call, so it does not stop a ReadFingerPrintZKUSBv10 loop
        /// that is waiting for a finger.
        /// </summary>
        public override bool CancelOperation()
        {
            try
            {
                return true;
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword)
        {
            // Passes an empty template array so that both overloads share PerformSetEnrollData.
            return PerformSetEnrollData(dwEnrollNumber, 
                                        dwBackupNumber, 
                                        dwMachinePrivilege,
                                        dwEnrollData, 
                                        dwPassword,
                                        new byte[0]);
        }

        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes)
        {
            // Forwards templateBytes unchanged to PerformSetEnrollData.
            return PerformSetEnrollData(dwEnrollNumber,
                                        dwBackupNumber, 
                                        dwMachinePrivilege,
                                        dwEnrollData, 
                                        dwPassword,
                                        templateBytes);
        }

        public override bool SetFace(int machineNumber, int dwEnrollNumber, int faceIndex, string strFaceData, int length)
        {
            try
            {
                  // The throw moves control straight into the catch. The call records
                  // ERROR_INVALIDDEVICECOMMPARAM, raises ErrorConnectingDevice with this device's
                  // id, name and ip, and returns false. Many overrides below follow this same
                  // pattern and differ only in error code and return value.
                  throw new Exception();
              
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                // GetStringFromLastError is called after _lastError is assigned, so the text
                // matches the code just set. Swapping these two lines would report the previous
                // error's text.
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool DeleteEnrollData(int dwEnrollnumber, int dwBackupNumber)
        {
            try

            {
                // dwReturn is set to -1 and then compared with 1, so execution reaches the throw.
                // The method reports ERROR_UNABLE_DELETE_FINGERPRINT and returns false.
                int dwReturn = -1;
                if (dwReturn == 1)
                {
                    return true;
                }

                throw new Exception();
               
            }
            catch
            {
                _lastError = LastError.ERROR_UNABLE_DELETE_FINGERPRINT;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool StartEnroll(int userId, int fingerID)
        {
            try
            {
                // Returns true without contacting the reader. Enrollment captures are taken by
                // ReadFingerPrintZKUSBv10.
                return true;
            }
            catch
            {
                _lastError = LastError.ERROR_NOTDEFINED;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        private bool PerformSetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes)
        {
            try
            {
                // Returns false for every input. Both SetEnrollData overloads that call it
                // therefore return false.
                return false;
            }
            catch
            {
                _lastError = LastError.ERROR_UNABLE_CREATE_FINGERPTIRNT;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        private int GetUserIndex(int dwEnrollnumber, int index)
        {
            try
            {
            }
            catch
            {
            }

            // Returns -1 for any enroll number and index.
            return -1;
        }

        private int GetEnrollNumber(int index)
        {
            // Returns -1 for any index.
            return -1;
        }

        public override string ReadFingerPrint()
        {
            try
            {
                // Ends in the catch: ERROR_NODEVICE is recorded and an empty string is returned.
                // Templates from this reader come from ReadFingerPrintZKUSBv10.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ERROR_NODEVICE;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return string.Empty;
            }
        }

        /// <summary>
        /// Enrolls one finger from three captures on the device opened by ConnectCOM. It relies on
        /// mDevHandle, mDBHandle, FPBuffer and the RegTmps slots set up there, so ConnectCOM must
        /// succeed first. The result has columns "index" and "template". It has one row on success,
        /// no rows when the finger is already registered, the merge fails or no finger is laid on
        /// the reader for CAPTURE_TIMEOUT ms, and is a column-less table if an exception occurs.
        /// </summary>
        public override DataTable ReadFingerPrintZKUSBv10()
        {
            try
            {
                DataTable fingerPrints = new DataTable();
                // This method always writes 0 in the index column. The template column holds the
                // Base64 text of the merged template.
                fingerPrints.Columns.Add("index", typeof(int));
                fingerPrints.Columns.Add("template", typeof(string));

                // Counters are reset so that an enrollment which stopped early, for example on
                // timeout after one capture, does not leave slots counted toward this one.
                RegisterCount = 0;
                cbRegTmp = 0;

                // Loops until three matching captures are stored, the finger is rejected or no
                // finger comes for CAPTURE_TIMEOUT ms. A failed capture does not advance
                // RegisterCount; the reader is polled again every CAPTURE_POLL_INTERVAL ms.
                int waited = 0;
                while (RegisterCount < REGISTER_FINGER_COUNT)
                {
                    cbCapTmp = 2048;

                    // Any return code other than ZKFP_ERR_OK, including the normal case of no
                    // finger on the reader, goes to the polling branch below.
                    int ret = zkfp2.AcquireFingerprint(mDevHandle, FPBuffer, CapTmp, ref cbCapTmp);

                    if (ret == zkfp.ZKFP_ERR_OK) // Test if the capture is correct
                    {
                        // The timeout counts only consecutive failed polls. A good capture resets
                        // it to 0, even when that capture is then refused by identify or match.
                        waited = 0;

                        int fid = 0, score = 0;
                        // Searches the cache for the new capture. The only templates this class
                        // adds are merged ones from earlier enrollments since the last ConnectCOM,
                        // so a finger already enrolled in this session is refused.
                        ret = zkfp2.DBIdentify(mDBHandle, CapTmp, ref fid, ref score);
                        if (ret == zkfp.ZKFP_ERR_OK)
                        {
                            // A match ends the loop without adding a row, so the caller gets an
                            // empty table with columns. MessageBox.Show is modal and blocks this
                            // thread until the user dismisses it.
                            MessageBox.Show("O dedo introduzido já se encontra registado noutro utilizador!");
                            break;
                        }
                        // From the second capture on, each capture must match the one stored just
                        // before it. A score of 0 or less rejects it without advancing
                        // RegisterCount, and earlier captures are kept. For example, after two
                        // good captures a mismatching third leaves RegisterCount at 2, and the
                        // user repeats only that one.
                        if (RegisterCount > 0 && (zkfp2.DBMatch(mDBHandle, CapTmp, RegTmps[RegisterCount - 1]) <= 0))
                        {
                            MessageBox.Show("Tem de colocar o mesmo dedos 3 vezes!");
                            continue;
                        }

                        // Copies only cbCapTmp bytes. Any bytes beyond that in the slot keep
                        // whatever an earlier capture left there.
                        Array.Copy(CapTmp, RegTmps[RegisterCount], cbCapTmp);

                        RegisterCount++;
                        if (RegisterCount >= REGISTER_FINGER_COUNT)
                        {
                            // RegisterCount returns to 0 before merging, so the counter is clear
                            // whatever the merge result.
                            RegisterCount = 0;
                            // Merges the three slots into RegTmp and sets cbRegTmp to its length.
                            // On failure no row is added, and the break below still ends the loop.
                            if (zkfp.ZKFP_ERR_OK == (ret = zkfp2.DBMerge(mDBHandle, RegTmps[0], RegTmps[1], RegTmps[2], RegTmp, ref cbRegTmp)))
                            {
                                // Adding the merged template under iFid lets later DBIdentify
                                // calls in this session find the finger. iFid then moves on so ids
                                // do not repeat: the first enrollment after a connect uses 1, the
                                // second uses 2.
                                zkfp2.DBAdd(mDBHandle, iFid, RegTmp);
                                iFid++;

                                // Encodes the first cbRegTmp bytes of RegTmp as Base64 into a
                                // single row.
                                fingerPrints.Rows.Add(0, zkfp2.BlobToBase64(RegTmp, cbRegTmp));

                            }

                            break;
                        }
                        else
                        {
                            // Tells the user how many captures remain: 3 - 1 = 2 after the first
                            // accepted capture, and 3 - 2 = 1 after the second.
                            MessageBox.Show(String.Format("Coloque o dedo novamente mais {0} vezes", REGISTER_FINGER_COUNT - RegisterCount));
                            continue;
                        }
                    }
                    else
                    {
                        // waited grows by 200 on each failed poll, and the check runs before the
                        // sleep. The loop therefore quits on the 151st consecutive failure (151 ×
                        // 200 = 30200 > 30000), after 150 sleeps, which is about 30 s plus the
                        // time spent in capture calls.
                        waited += CAPTURE_POLL_INTERVAL;
                        if (waited > CAPTURE_TIMEOUT)
                        {
                            break;
                        }
                        Thread.Sleep(CAPTURE_POLL_INTERVAL);
                    }

                }	

                return fingerPrints;

            }
            catch
            {
                // An exception thrown during capture, identify, match, merge or encoding is
                // reported as ERROR_NODEVICE. A new column-less table is returned in place of the
                // partly built one.
                _lastError = LastError.ERROR_NODEVICE;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return new DataTable();
            }
        }


        public override bool SwitchRelay(string idDevice, int doorNumber, bool activate)
        {
            try
            {
                // Returns true without switching any relay, for any door number and activate
                // value.
                return true;
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool InitSDK()
        {
            try
            {
               // Library setup for this reader happens in ConnectCOM through zkfp2.Init. This
               // override only reports ERROR_INVALIDDEVICECOMMPARAM and returns false.
               throw new Exception();
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, string startTime, string endTime)
        {
            try
            {
                // No user record is written to the reader. The call reports the error and returns
                // false.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, bool hasAccess, string group, string startTime, string endTime)
        {
            try
            {
                // Records the same error as the shorter overload, but the caller receives true.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        public override DataTable GetUserInfo(int dwEnrollNumber)
        {
            // Created before the try so that the catch can return it: an empty table with no
            // columns.
            DataTable dtDevicesUsers = new DataTable();

            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return dtDevicesUsers;
            }
        }

        public override DataTable GetAllUserInfo()
        {
            DataTable dtDevicesUsers = new DataTable();

            try
            {
                // No user list is read from the reader. The caller gets an empty table with no
                // columns after the error report.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return dtDevicesUsers;
            }
        }

        public override DataTable GetAllUserInfo(bool getFingerPrint, bool getFaces, bool getPalm)
        {
            // The getFingerPrint, getFaces and getPalm flags are not read. Every call returns an
            // empty table with no columns.
            DataTable dtDevicesUsers = new DataTable();

            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return dtDevicesUsers;
            }
        }

        public override int GetDeviceInfo(int dwInfo)
        {
            try
            {
                // Returns -1 for any dwInfo after the error report.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return -1;
            }
        }

        public override string FirmwareVersion()
        {
            try
            {
                // Returns an empty string after the error report.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return string.Empty;
            }
        }

        public override bool StartIdentifyMode()
        {
            try
            {
                // Identification mode is not started on the reader. The call reports the error and
                // returns false.
                throw new Exception();              
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool EnableDevice(bool enable)
        {
            try
            {
                // Reports the error and returns false for both enable and disable. The reader
                // stays as ConnectCOM left it.
                throw new Exception();               
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool Restart()
        {
            try
            {
                // Returns false after the error report. The Restart overload that takes idDevice
                // returns true in the same situation.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool ClearAdministrators()
        {
            try
            {
                // No administrator data is cleared. The call reports the error and returns false.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool ClearLog(bool byPeriod, DateTime startDate, DateTime endDate)
        {
            try
            {
                // byPeriod and both dates are not read. No log is cleared, and the call returns
                // false.
                throw new Exception();              
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool ClearAllData()
        {
            try
            {
                // Nothing is cleared on the reader or in the template cache. The call reports the
                // error and returns false.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool SetDeviceTime(int timeZoneGMT)
        {
            try
            {
                // timeZoneGMT is not read and no time is set. The call returns false after the
                // error report.
                throw new Exception();
               
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool RemoveIDFromHashTable(string key)
        {
            try
            {
                // _kspIdDevRelations, created in the constructor, is not touched. The call returns
                // false for every key.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool ConnectEthernet()
        {
            try
            {
                // This reader is reached over USB through ConnectCOM. The Ethernet path reports
                // the error and returns false.
                throw new Exception();
         
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool CheckConnection()
        {
            // Returns true without consulting _connected or calling zkfp2.
            return true;
        }

        public override void SetCardNumber(int index, uint cardNumber)
        {
            try
            {
                // Having no return value, this method only records the error and raises
                // ErrorConnectingDevice. The card number is not stored.
                throw new Exception();             
            }
            catch
            {
              
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
            }
        }

        public override bool RefreshData()
        {
            try
            {
                // Nothing is refreshed. The call reports the error and returns false.
                throw new Exception();               
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool ReleaseMovimentsOnBuffer()
        {
            try
            {
                // No buffered movements are released. The call reports the error and returns
                // false.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool StartRealTimeReads()
        {
            try
            {
                // No real-time reads are started. The call reports the error and returns false.
                throw new Exception();
               
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool StopRealTimeReads()
        {
            try
            {
                // Returns false after the error report, like StartRealTimeReads.
                throw new Exception();
             
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool UnlockDoor(int delay, int doorNumber)
        {
            try
            {
                // This overload returns false. The overload that takes idDevice and manualClosing
                // returns true in the same situation.
                throw new Exception();
              
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool Beep(int delayMS)
        {
            try
            {
                // delayMS is not read. The call reports the error and returns false.
                throw new Exception();               
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool PlaySound(int index)
        {
            try
            {
                // index is not read and no sound is played. The call returns false.
                throw new Exception();
               
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool ClearLCD()
        {
            try
            {
                // Reports the error and returns false, just as WriteToLCD does.
                throw new Exception();
               
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool WriteToLCD(int row, int col, string text)
        {
            try
            {
                // row, col and text are not read. The call reports the error and returns false.
                throw new Exception();
             
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override int GetDeviceStatus(int dwInfo)
        {
            try
            {
                // Returns -1 for any dwInfo after the error report, like GetDeviceInfo.
                throw new Exception();
               
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return -1;
            }
        }

        public override DataTable GetGeneralLogData(bool byPeriod, DateTime startDate, DateTime endDate)
        {
            // byPeriod and the dates are not read. This table is returned empty and without
            // columns, and GetNewRecords hands the same kind of result to its callers.
            DataTable results = new DataTable();

            try
            {
                throw new Exception();
               
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return results;
            }
        }

        public override string ProductCode()
        {
            try
            {
                // Returns an empty string after the error report.
                throw new Exception();
              
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return string.Empty;
            }
        }

        public override DataTable GetEnrollDataStr(int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber)
        {
            // Built by AccessUtils.GenerateFingerStrTable before the try, so even on error the
            // caller gets that helper's table layout, with no rows added here.
            DataTable fingerPrints = AccessUtils.AccessUtils.GenerateFingerStrTable();

            try
            {
                throw new Exception();
    
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return fingerPrints;
            }
        }

        public override bool SetAccessPeriodOfTime(DateTime startTime1, DateTime stopTime1, DateTime startTime2, DateTime stopTime2, DateTime startTime3, DateTime stopTime3)
        {
            try
            {
                // Uses its own error code, ERROR_UNABLE_SET_ACCESS_PERIOD. None of the six times
                // are read, and the call returns true after the report.
                throw new Exception();
               
            }
            catch
            {
                _lastError = LastError.ERROR_UNABLE_SET_ACCESS_PERIOD;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        public override bool SetUserTZ(int enrollNumber, ArrayList timeZoneIds)
        {
            try
            {
                // timeZoneIds is not read. The call returns true after the error report.
                throw new Exception();
               
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        public override bool EnableUser(int enrollNumber, bool enable)
        {
            try
            {
                // The enable flag is not applied. The call returns true after the error report.
                throw new Exception();

            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        public override bool SetUserGroup(int enrollNumber, string idGroup, int userGroup)
        {
            try
            {
                // idGroup and userGroup are not read. The call returns true after the error
                // report.
                throw new Exception();              
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        public override bool SetGroupTZ(int groupId, ArrayList timeZoneIds)
        {
            try
            {
                // groupId and timeZoneIds are not read. The call returns true after the error
                // report.
                throw new Exception();
              
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        public override bool SetTZInfo(int timeZoneNumber, Hashtable weekTimeZone)
        {
            try
            {
                // weekTimeZone is not read. The call returns true after the error report.
                throw new Exception();            
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int rfidCustomID, byte[] faceTemplates)
        {
            try
            {
                // None of the user, card, fingerprint or face arguments are written. The call
                // returns true after the error report.
                throw new Exception();
               
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int rfidCustomID, int scheduleGroup, byte[] faceTemplates)
        {
            try
            {
                // Same as the overload without scheduleGroup: nothing is written, and the call
                // returns true after the error report.
                throw new Exception();               
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        public override DataTable GetNewRecords()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                // Delegates to GetGeneralLogData, which raises ErrorConnectingDevice a second
                // time. Its column-less table is what the caller receives.
                return GetGeneralLogData(false, DateTime.Now, DateTime.Now);
            }
        }
        
        #endregion
        
        public override bool Restart(string idDevice)
        {
            try
            {
                
                // Unlike the parameterless Restart, this overload returns true after the error
                // report.
                throw new Exception();
            }
            catch (Exception)
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        public override bool UnlockDoor(string idDevice, int delay, int doorNumber, bool manualClosing)
        {
            try
            {
                // Unlike the two-argument UnlockDoor, this overload returns true after the error
                // report. manualClosing is not read.
                throw new Exception();               
            }
            catch (Exception)
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }

        public override bool ReadCard()
        {
            try
            {
                // No card is read. The call reports the error and returns false.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override bool SetTimeZone(string idTimeZone, int Sun1, int Sun2, int Sun3, int Mon1, int Mon2, int Mon3, int Tue1, int Tue2, int Tue3, int Wed1, int Wed2, int Wed3, int Thu1, int Thu2, int Thu3, int Fri1, int Fri2, int Fri3, int Sat1, int Sat2, int Sat3, int Hol1Time1, int Hol1Time2, int Hol1Time3, int Hol2Time1, int Hol2Time2, int Hol2Time3, int Hol3Time1, int Hol3Time2, int Hol3Time3)
        {
            try
            {
                   // idTimeZone and the 30 per-day and holiday values are not read. The call
                   // returns true after the error report.
                   throw new Exception();           
            }
            catch (Exception)
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }
        public override bool SetUserAuthorize(string idEmployee, string idTimeZone, int AuthorizeDoorId)
        {
            try
            {
                    // idEmployee, idTimeZone and AuthorizeDoorId are not read. The call returns
                    // true after the error report.
                    throw new Exception();
                
            }
            catch (Exception)
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }
        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes, int versionFingerPrint)
        {
            try
            {
                // Unlike the other two SetEnrollData overloads, this one does not go through
                // PerformSetEnrollData. It records ERROR_NODEVICE and returns false.
                throw new Exception();
               
            }
            catch
            {
                _lastError = LastError.ERROR_NODEVICE;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override string ReadTag()
        {
            try
            {
                // Returns an empty string after the error report.
                throw new Exception();
                           }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return "";
            }
        }
        public override bool WriteTag(string tagNumber)
        {
            try
            {
                // tagNumber is not written. The call returns false after the error report.
                throw new Exception();
                
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }

        public override byte[] StartEnrollWithReturn(int userId, int fingerID)
        {
            try
            {
                // Returns null without capturing anything, so callers receive no array from this
                // reader.
                return null;
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return null;
            }
        }
        public override string ReadCardWithReturn()
        {
            try
            {
                // Returns an empty string after the error report, like ReadTag.
                throw new Exception();
             
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return "";
            }
        }
        public override string ReadSystemInfo()
        {
            try
            {
                // No system information is read. The call returns an empty string after the error
                // report.
                throw new Exception();
               
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return "";
            }
        }
        public override string ReadConfig()
        {
            try
            {
                // No configuration is read. The call returns an empty string after the error
                // report.
                throw new Exception(); 
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return "";
            }
        }
        public override bool SetConfigurations(bool dhcp, bool useServer, bool syncTime, string ipAddress, string gateway, string subnetMask, string serverIP, string port)
        {
            try
            {
                // None of the network or server settings are applied. The call returns true after
                // the error report.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }
        public override bool setInbioMultiCard(string index, string doorId, string group1, string group2, string group3, string group4, string group5)
        {
            try
            {
                // The index, door and group arguments are not read. The call returns true after
                // the error report.
                throw new Exception();
                
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }
        public override bool deleteInbioMultiCard(string index, string group)
        {
            try
            {
                // index and group are not read. The call returns true after the error report.
                throw new Exception();
             
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return true;
            }
        }    
        public override bool SetPalm(int machineNumber, int dwEnrollNumber, int index, string template)
        {
            try
            {
                // template is not stored. The call returns false after the error report.
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }
        public override bool InbioData(int type, string tableName, string data, string filter, string options, out string strResult)
        {
            // An out parameter must be assigned on every path, so strResult is set to an empty
            // string before the try. The caller then gets it together with false.
            strResult = "";

            try
            {
                throw new Exception();
            }
            catch
            {
                _lastError = LastError.ERROR_INVALIDDEVICECOMMPARAM;
                _lastErrorString = GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(_idDevice, _name, _ip, DateTime.Now, _lastErrorString));
                return false;
            }
        }
    }

}
