/*
 * Packs files into a new zip archive on disk, either from a given list of paths or from the files
 * at the top level of one folder, and unpacks an archive into a folder. The two CreateZip
 * overloads follow the same path: create the output file, wrap it in a ZipOutputStream at level 9,
 * then for each source file start an entry and copy its bytes through a 4096-byte buffer, and
 * finally finish and close the archive. The small internal helpers each cast an object argument to
 * the type they need and make one library or framework call.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Runtime.CompilerServices;

namespace GeneralLib.FileUtil {
	public static class CompressUtil {
        /// <summary>
        /// Writes each listed file into a new archive at zipFileName; File.Create replaces any
        /// existing file there. On success message stays empty, and any exception is caught and
        /// only its text is returned in message, so callers must check message rather than catch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateZip(string zipFileName, string[] filenames, out string message) {
            message = string.Empty;
            try
            {
                ZipOutputStream zipped = new ZipOutputStream((Stream)CreateFileStream(zipFileName));
                try
                {
                    // Deflate levels run from 0 to 9, and 9 compresses hardest at the highest CPU
                    // cost.
                    SetCompressionLevel(zipped, 9);
                    byte[] buffer = new byte[4096];
                    ZipEntry entry;
                    foreach (string file in filenames)
                    {
                        // The entry is named by the file name alone, so folder structure is
                        // dropped; a path such as C:\data\report.txt becomes the entry report.txt.
                        entry = new ZipEntry((string)GetFileNameOnly(file));
                        // Entries carry the local time at which they are written, not the source
                        // file's own modification time.
                        entry.DateTime = GetCurrentTime();
                        // PutNextEntry must come before this file's data is written, and it also
                        // closes the previous entry.
                        BeginZipEntry(zipped, entry);
                        FileStream fs = File.OpenRead(file);
                        try
                        {
                            int bytesRead;
                            do
                            {
                                // Copies until Read returns 0; a 10,000-byte file is read as 4096,
                                // 4096 and 1808 bytes, then 0, and that last zero-length write
                                // adds nothing and ends the loop.
                                bytesRead = ReadChunk(fs, buffer, 0, buffer.Length);
                                WriteChunk(zipped, buffer, 0, bytesRead);
                            }
                            while (bytesRead > 0);
                        }
                        finally
                        {
                            if (fs != null)
                            {
                                DisposeObject(fs);
                            }
                        }
                    }
                    // Finish writes the archive's central directory, without which the zip cannot
                    // be read; Close then releases the underlying file.
                    FinishCompression(zipped);
                    CloseStream(zipped);
                }
                finally
                {
                    if (zipped != null)
                    {
                        DisposeObject(zipped);
                    }
                }
            }
            catch (Exception ex)
            {
                message = (string)GetExceptionMessage(ex);
            }
		}

        /// <summary>
        /// Same steps as the list overload, but the files come from Directory.GetFiles, which
        /// returns only files directly in the folder and not those in subfolders; an empty folder
        /// yields an archive with no entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateZip(string zipFileName, string dirToBeCompressed, out string message) {
            message = string.Empty;
            try
            {
                ZipOutputStream zipped = new ZipOutputStream((Stream)CreateFileStream(zipFileName));
                try
                {
                    SetCompressionLevel(zipped, 9);
                    byte[] buffer = new byte[4096];
                    string[] files = (string[])GetFilesInDirectory(dirToBeCompressed);
                    ZipEntry entry;
                    foreach (string file in files)
                    {
                        entry = new ZipEntry((string)GetFileNameOnly(file));
                        entry.DateTime = GetCurrentTime();
                        BeginZipEntry(zipped, entry);
                        FileStream fs = File.OpenRead(file);
                        try
                        {
                            int bytesRead;
                            do
                            {
                                bytesRead = ReadChunk(fs, buffer, 0, buffer.Length);
                                WriteChunk(zipped, buffer, 0, bytesRead);
                            } while (bytesRead > 0);
                        }
                        finally
                        {
                            if (fs != null)
                            {
                                DisposeObject(fs);
                            }
                        }
                    }
                    FinishCompression(zipped);
                    CloseStream(zipped);
                }
                finally
                {
                    if (zipped != null)
                    {
                        DisposeObject(zipped);
                    }
                }
            }
            catch (Exception ex)
            {
                message = (string)GetExceptionMessage(ex);
            }
		}

        /// <summary>
        /// The ".*" filter is a regular expression that matches every entry name, so all entries
        /// are extracted; unlike CreateZip, exceptions here reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ExtractZip(string zipFileToBeExtracted, string targetFolder)
        {
            FastZip zip = new FastZip();
            zip.ExtractZip(zipFileToBeExtracted, targetFolder, ".*");
        }
        /// <summary>
        /// Every helper below takes object arguments and casts them, so passing the wrong type
        /// throws InvalidCastException at run time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateFileStream(object path)
        {
            return File.Create((string)path);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCompressionLevel(object stream, int level)
        {
            ((ZipOutputStream)stream).SetLevel(level);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileNameOnly(object path)
        {
            return Path.GetFileName((string)path);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BeginZipEntry(object stream, object entry)
        {
            ((ZipOutputStream)stream).PutNextEntry((ZipEntry)entry);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadChunk(object stream, object buffer, int offset, int count)
        {
            return ((Stream)stream).Read((byte[])buffer, offset, count);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteChunk(object stream, object buffer, int offset, int count)
        {
            ((Stream)stream).Write((byte[])buffer, offset, count);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }
        /// <summary>
        /// ZipOutputStream derives from DeflaterOutputStream, which is why this cast works on the
        /// stream created in CreateZip.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FinishCompression(object stream)
        {
            ((ICSharpCode.SharpZipLib.Zip.Compression.Streams.DeflaterOutputStream)stream).Finish();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object stream)
        {
            ((Stream)stream).Close();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object ex)
        {
            return ((Exception)ex).Message;
        }
        /// <summary>
        /// GetFiles returns full paths, which is why GetFileNameOnly trims each one before it is
        /// used as an entry name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFilesInDirectory(object directory)
        {
            return Directory.GetFiles((string)directory);
        }
    }
}
