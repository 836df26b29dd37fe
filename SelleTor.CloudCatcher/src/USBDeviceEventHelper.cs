using System;

namespace SelleTor.CloudCatcher
{
    public class USBDeviceEventHelper
    {
        public const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        public const int DBT_DEVTYP_HANDLE = 6;
        public const int BROADCAST_QUERY_DENY = 0x424D5144;
        public const int WM_DEVICECHANGE = 537;   // WM_DEVICECHANGE  
        public const int WM_QUERYENDSESSION = 0x0011;   // the session is ending
        public const int DBT_DEVICEARRIVAL = 0x8000;   // system detected a new device        
        public const int DBT_DEVICEQUERYREMOVE = 0x8001;   // wants to remove, may fail -- asking all applications to close connections to the drive 
        public const int DBT_DEVICEREMOVECOMPLETE = 0x8004;   // removed     
        public const int DBT_DEVTYP_VOLUME = 0x00000002; // drive type is logical volume
        /// <summary>
        /// Maps a volume unit mask to a drive letter, for example 0x4 (bit 2) gives "C:". Only the
        /// highest set bit counts; 0x14 gives "E:".
        /// </summary>
        public static string DriveMaskToLetter(int mask)
        {
            string letter;

            string drives = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            int cnt = 0;

            int remainingMask = mask / 2;
            while (remainingMask != 0)
            {  // while there is any bit set  
                remainingMask = remainingMask / 2;
                cnt++;
            }

            // Bits 26 and up, including a negative mask, give "?" with no colon.
            if (cnt < drives.Length)
                letter = drives[cnt].ToString() + ":";
            else
                letter = "?";

            return letter;
        }
        //
        // Summary:  This structure contains information about a handle to be monitored.  
        // A DBT_DEVTYP_HANDLE device uses this structure.        
        //
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        public struct DEV_BROADCAST_HANDLE
        {
            public int dbch_size;
            public int dbch_devicetype;
            public int dbch_reserved;
            public IntPtr dbch_handle; // File or device handle to monitor  
            public IntPtr dbch_hdevnotify; // User-supplied context parameter  
            public Guid dbch_eventguid;
            public long dbch_nameoffset;
            public byte dbch_data;
            public byte dbch_data1;
        }
        //
        // Summary:   
        //  Contains information about a logical volume. 
        //  A DBT_DEVTYP_VOLUME device uses this struct.  
        //          
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        public struct DEV_BROADCAST_VOLUME
        {
            /// <summary>
            /// Sequential layout: order and field sizes must match the native header delivered with
            /// WM_DEVICECHANGE.
            /// </summary>
            public int dbcv_size;
            public int dbcv_devicetype;
            public int dbcv_reserved;
            /// <summary>
            /// This is the value DriveMaskToLetter expects.
            /// </summary>
            public int dbcv_unitmask;
        }
    }
}
