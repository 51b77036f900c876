/*
 * Parses a fixed-layout binary header into read-only properties. GetPropertiesInData reads three
 * big-endian unsigned 32-bit values at offsets 0, 4 and 8 as checksum, program code size and icon
 * data size, then decodes 16 ASCII bytes from offset 32 as version text. A null block gives zero
 * for the three numbers. The setters are private, so only GetPropertiesInData changes the values,
 * and each call overwrites all five.
 */
using System;
using System.Text;
using System.Management;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace TALLEVIO
{
    public class SelnodorDataHeaderClass
    {
        private string _version;
        private string _versionFull;
        private uint _providedCheckSum;
        private uint _sizeOfProgramCode;
        private uint _sizeOfIconData;

        private static uint ReadUIntData(byte[] data, int position)
        {
            if (data != null)
            {
                // The MemoryStream constructor throws if fewer than four bytes follow position.
                byte[] arr = new MemoryStream(data, position, 4).ToArray();
                // Bytes are combined most significant first: 00 00 01 02 gives 1*256 + 2 = 258.
                return arr[0] * 16777216U + arr[1] * 65536U + arr[2] * 256U + arr[3];
            }
            else
            {
                return 0;
            }
        }
        private void GetVersionName(byte[] data)
        {
            string s;
            if (data != null)
            {
                // Data shorter than 48 bytes makes this constructor throw.
                byte[] arr = new MemoryStream(data, 32, 16).ToArray();
                s = Encoding.ASCII.GetString(arr);

            }
            else
            {
                s = "";
            }

            this.Version = Function.TextBeforeNull(s);
            this.VersionFull = Function.RemoveNulls(s);
        }
        public void GetPropertiesInData(byte[] data)
        {
            this.ProvidedCheckSum = ReadUIntData(data, 0);
            this.SizeOfProgramCode = ReadUIntData(data, 4);
            this.SizeOfIconData = ReadUIntData(data, 8);
            GetVersionName(data);
        }
        public string Version
        {
            get { return _version; }
            private set { _version = value; }
        }
        public string VersionFull
        {
            get { return _versionFull; }
            private set { _versionFull = value; }
        }
        public uint ProvidedCheckSum
        {
            get { return _providedCheckSum; }
            private set { _providedCheckSum = value; }
        }
        public uint SizeOfProgramCode
        {
            get { return _sizeOfProgramCode; }
            private set { _sizeOfProgramCode = value; }
        }
        public uint SizeOfIconData
        {
            get { return _sizeOfIconData; }
            private set { _sizeOfIconData = value; }
        }
    }
}
