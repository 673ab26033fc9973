// Stand-in for the fingerprint reader and its SDK, libzkfpcsharp (a wrapper over the maker's
// native Windows library), which no registry serves. It holds only what the driver calls.
//
// The reader is a folder named by the environment variable ZKFP_READER. When it is unset or the
// folder is missing, no reader is attached. Otherwise each file in the folder, in name order, is
// one finger laid on the reader. A template is its own length (4 bytes) followed by the SHA-256
// of the finger's bytes, so two templates match only when they come from the same finger.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace libzkfpcsharp
{
    public class zkfperrdef
    {
        public const int ZKFP_ERR_OK = 0;
    }

    public class zkfp
    {
        public const int ZKFP_ERR_OK = 0;
    }

    public class zkfp2
    {
        private const int ERR_FAIL = -1;
        private const int IMAGE_WIDTH = 300;
        private const int IMAGE_HEIGHT = 400;
        private const int TEMPLATE_LENGTH = 4 + 32;

        private static Queue<string> fingers = new Queue<string>();
        private static Dictionary<IntPtr, Dictionary<int, byte[]>> databases = new Dictionary<IntPtr, Dictionary<int, byte[]>>();
        private static int lastHandle = 0;

        private static string ReaderFolder()
        {
            string folder = Environment.GetEnvironmentVariable("ZKFP_READER");
            return string.IsNullOrEmpty(folder) || !Directory.Exists(folder) ? null : folder;
        }

        public static int Init()
        {
            return zkfperrdef.ZKFP_ERR_OK;
        }

        public static int Terminate()
        {
            fingers.Clear();
            return zkfperrdef.ZKFP_ERR_OK;
        }

        public static int GetDeviceCount()
        {
            return ReaderFolder() == null ? 0 : 1;
        }

        public static IntPtr OpenDevice(int index)
        {
            string folder = ReaderFolder();
            if (folder == null || index != 0)
            {
                return IntPtr.Zero;
            }
            fingers = new Queue<string>(Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal));
            return new IntPtr(++lastHandle);
        }

        public static int CloseDevice(IntPtr devHandle)
        {
            fingers.Clear();
            return zkfperrdef.ZKFP_ERR_OK;
        }

        public static int GetParameters(IntPtr devHandle, int code, byte[] paramValue, ref int size)
        {
            BitConverter.GetBytes(code == 1 ? IMAGE_WIDTH : IMAGE_HEIGHT).CopyTo(paramValue, 0);
            size = 4;
            return zkfperrdef.ZKFP_ERR_OK;
        }

        public static bool ByteArray2Int(byte[] buf, ref int value)
        {
            value = BitConverter.ToInt32(buf, 0);
            return true;
        }

        public static IntPtr DBInit()
        {
            IntPtr dbHandle = new IntPtr(++lastHandle);
            databases[dbHandle] = new Dictionary<int, byte[]>();
            return dbHandle;
        }

        public static int DBFree(IntPtr dbHandle)
        {
            return databases.Remove(dbHandle) ? zkfperrdef.ZKFP_ERR_OK : ERR_FAIL;
        }

        /// <summary>
        /// Takes the next finger off the reader: its bytes go to the image buffer, its template
        /// to the caller's buffer, and size is set to the template's length.
        /// </summary>
        public static int AcquireFingerprint(IntPtr devHandle, byte[] imgBuffer, byte[] template, ref int size)
        {
            if (fingers.Count == 0 || size < TEMPLATE_LENGTH)
            {
                return ERR_FAIL;
            }
            byte[] image = File.ReadAllBytes(fingers.Dequeue());
            Array.Copy(image, imgBuffer, Math.Min(image.Length, imgBuffer.Length));
            using (SHA256 sha = SHA256.Create())
            {
                MakeTemplate(sha.ComputeHash(image), template);
            }
            size = TEMPLATE_LENGTH;
            return zkfperrdef.ZKFP_ERR_OK;
        }

        public static int DBAdd(IntPtr dbHandle, int fid, byte[] template)
        {
            byte[] finger = Finger(template);
            if (finger == null || !databases.ContainsKey(dbHandle))
            {
                return ERR_FAIL;
            }
            databases[dbHandle][fid] = finger;
            return zkfperrdef.ZKFP_ERR_OK;
        }

        public static int DBIdentify(IntPtr dbHandle, byte[] template, ref int fid, ref int score)
        {
            byte[] finger = Finger(template);
            Dictionary<int, byte[]> database;
            if (finger != null && databases.TryGetValue(dbHandle, out database))
            {
                foreach (KeyValuePair<int, byte[]> entry in database)
                {
                    if (entry.Value.SequenceEqual(finger))
                    {
                        fid = entry.Key;
                        score = 100;
                        return zkfperrdef.ZKFP_ERR_OK;
                    }
                }
            }
            return ERR_FAIL;
        }

        /// <summary>
        /// A score above 0 only for two templates of the same finger.
        /// </summary>
        public static int DBMatch(IntPtr dbHandle, byte[] template1, byte[] template2)
        {
            byte[] finger1 = Finger(template1);
            byte[] finger2 = Finger(template2);
            return finger1 != null && finger2 != null && finger1.SequenceEqual(finger2) ? 100 : 0;
        }

        public static int DBMerge(IntPtr dbHandle, byte[] template1, byte[] template2, byte[] template3, byte[] regTemplate, ref int length)
        {
            if (DBMatch(dbHandle, template1, template2) <= 0 || DBMatch(dbHandle, template2, template3) <= 0 || regTemplate.Length < TEMPLATE_LENGTH)
            {
                return ERR_FAIL;
            }
            MakeTemplate(Finger(template1), regTemplate);
            length = TEMPLATE_LENGTH;
            return zkfperrdef.ZKFP_ERR_OK;
        }

        public static string BlobToBase64(byte[] blob, int length)
        {
            return Convert.ToBase64String(blob, 0, length);
        }

        private static void MakeTemplate(byte[] finger, byte[] template)
        {
            BitConverter.GetBytes(TEMPLATE_LENGTH).CopyTo(template, 0);
            finger.CopyTo(template, 4);
        }

        /// <summary>
        /// The finger a template holds, read by the length it carries; null for anything else.
        /// </summary>
        private static byte[] Finger(byte[] template)
        {
            if (template == null || template.Length < TEMPLATE_LENGTH || BitConverter.ToInt32(template, 0) != TEMPLATE_LENGTH)
            {
                return null;
            }
            return template.Skip(4).Take(TEMPLATE_LENGTH - 4).ToArray();
        }
    }
}
