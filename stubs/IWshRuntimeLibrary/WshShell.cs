// Stand-in for the Windows Script Host object model (COM library IWshRuntimeLibrary), which cannot be had here.
// Only what the installers call: WshShellClass.CreateShortcut and IWshShortcut's TargetPath, Arguments,
// IconLocation and Save. Save writes a Shell Link (.lnk) file: the header, the arguments and the icon location
// as its strings, and the target in its environment-variable target block.
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public class WshShellClass
    {
        public object CreateShortcut(string pathLink)
        {
            return new IWshShortcut(pathLink);
        }
    }

    public class IWshShortcut
    {
        private const int HasArguments = 0x20, HasIconLocation = 0x40, IsUnicode = 0x80, HasExpString = 0x200;

        public IWshShortcut(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; private set; }
        public string TargetPath { get; set; }
        public string Arguments { get; set; }
        public string IconLocation { get; set; }

        public void Save()
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(FullName), Encoding.Unicode))
            {
                w.Write(0x4C);
                w.Write(new Guid("00021401-0000-0000-C000-000000000046").ToByteArray());
                w.Write(HasArguments | HasIconLocation | IsUnicode | HasExpString);
                w.Write(new byte[36]);      // file attributes, times, file size, icon index
                w.Write(1);                 // show normal
                w.Write(new byte[12]);      // hot key, reserved
                WriteString(w, Arguments);
                WriteString(w, IconLocation);
                w.Write(0x314);
                w.Write(unchecked((int)0xA0000001));
                w.Write(Fixed(Encoding.ASCII.GetBytes(TargetPath ?? string.Empty), 260));
                w.Write(Fixed(Encoding.Unicode.GetBytes(TargetPath ?? string.Empty), 520));
                w.Write(0);
            }
        }

        private static void WriteString(BinaryWriter w, string s)
        {
            s = s ?? string.Empty;
            w.Write((ushort)s.Length);
            w.Write(s.ToCharArray());
        }

        private static byte[] Fixed(byte[] text, int size)
        {
            byte[] block = new byte[size];
            Array.Copy(text, block, Math.Min(text.Length, size - 2));
            return block;
        }
    }
}
