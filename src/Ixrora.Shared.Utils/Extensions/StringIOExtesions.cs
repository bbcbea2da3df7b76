/*
 * String extension methods that treat the string as a file-system path. They read and write whole
 * files as bytes or text, and they wrap Directory, File and Path queries in thin one-line calls.
 */
using System;
using System.IO;
using System.Security.Permissions;
using System.Text;

namespace Ixrora.Shared.Utils.Extensions
{
    /// <summary>
    /// These declarative code access security demands require callers to hold unrestricted isolated
    /// storage permission and full file I/O access to all files.
    /// </summary>
    [IsolatedStorageFilePermissionAttribute(SecurityAction.Demand, Unrestricted = true)]
    [FileIOPermissionAttribute(SecurityAction.Demand, Unrestricted = true, AllFiles = FileIOPermissionAccess.AllAccess, AllLocalFiles = FileIOPermissionAccess.AllAccess)]
    public static class StringIOExtesions
    {
        public static byte[] LoadAsBinaryFile(this string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                // The buffer is sized from the stream length, so an empty file gives an empty
                // array.
                byte[] content = new byte[stream.Length];
                stream.Read(content, 0, content.Length);
                stream.Close();
                return content;
            }
        }
        public static string LoadAsTextFile(this string path)
        {
            // The true argument enables byte order mark detection; without a mark the reader falls
            // back to its default UTF-8 decoding.
            using (TextReader reader = new StreamReader(path, true))
            {
                return reader.ReadToEnd();
            }
        }

        public static void WriteAsTextFile(this string path, string value, Encoding encoding, bool append = false)
        {
            // When append is false, an existing file is overwritten; when it is true, text is
            // added to the end of the file in the given encoding.
            using (TextWriter writer = new StreamWriter(path, append, encoding))
            {
                writer.Write(value);
                writer.Flush();
                writer.Close();
            }
        }
        public static void WriteAsBinaryFile(this string path, byte[] value, bool append = false)
        {
            // FileMode.Create truncates an existing file, while FileMode.Append writes after its
            // current end; both create the file if it is missing.
            using (FileStream stream = new FileStream(path, append ? FileMode.Append : FileMode.Create))
            {
                stream.Write(value, 0, value.Length);
                stream.Flush();
                stream.Close();
            }
        }

        public static bool DirectoryExists(this string instance)
        {
            return Directory.Exists(instance);
        }

        /// <summary>
        /// This returns the parent path, so "C:\a\b.txt" gives "C:\a".
        /// </summary>
        public static string PathGetFullDirectoryName(this string instance)
        {
            return Path.GetDirectoryName(instance);
        }

        public static string FileGetFileNameWithoutExtension(this string instance)
        {
            return Path.GetFileNameWithoutExtension(instance);
        }

        public static string FileGetFileName(this string instance)
        {
            return Path.GetFileName(instance);
        }

        /// <summary>
        /// This returns only the last segment, so "C:\a\b" gives "b".
        /// </summary>
        public static String PathGetDirectoryName(this string instance)
        {
            DirectoryInfo info = new DirectoryInfo(instance);
            return info.Name;
        }

        public static DirectoryInfo DirectoryCreate(this string instance)
        {
            return Directory.CreateDirectory(instance);
        }

        public static bool FileExists(this string instance)
        {
            return System.IO.File.Exists(instance);
        }

        public static string PathCombine(this string instance, string path2)
        {
            // If path2 is rooted, Path.Combine returns path2 unchanged.
            return Path.Combine(instance,path2);
        }

    }
}
