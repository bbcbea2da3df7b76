/*
 * Validates the message directory path that is passed by reference and ensures the directory
 * exists. It rejects null or empty input, demands full local file access, resolves a relative path
 * against the assembly folder, checks that the drive is present and creates the directory if it is
 * missing. Every failure is raised as a FileSystemException.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Permissions;
using Ixrora.Shared.Utils.Extensions;

namespace Ixrora.Shared.Utils.IO
{
    public static class DirAccessor
    {
        private const string ERROR_INPUT = "Не задан каталог сообщений";
		
        public static void Check(ref string dir)
        {
            if (String.IsNullOrEmpty(dir))
            {
                throw new FileSystemException(ERROR_INPUT);
            }
            FileIOPermission permission = new FileIOPermission(PermissionState.None);
            permission.AllLocalFiles = FileIOPermissionAccess.AllAccess;
            try
            {
                permission.Demand();
            }
            catch (System.Security.SecurityException ex)
            {
                throw new FileSystemException("Ошибка получения прав доступа к файловой системе", ex);
            }
            // The test looks only at the last segment name. Path.Combine returns dir unchanged
            // when dir is rooted, so only relative input changes, for example "in" becomes
            // "<assemblyDir>\in".
            if (!Path.IsPathRooted(dir.PathGetDirectoryName()))
            {
                string assemblyPath = Path.GetDirectoryName(typeof(DirAccessor).Assembly.Location);
                dir = Path.Combine(assemblyPath,dir);
            }
            // A ref parameter cannot be captured by the lambda below, so a local copy is used.
            string tmp_dir = dir;
            DriveInfo[] drives = DriveInfo.GetDrives();
            // Roots are compared in lowercase, so "c:\" matches "C:\".
            if (drives.Where(r=>r.RootDirectory.FullName.ToLower()== Path.GetPathRoot(tmp_dir).ToLower()).Count() == 0)
            {
                throw new FileSystemException($"Неверно задан каталог. Диск [{ Path.GetPathRoot(dir)}] не доступен.");
            }
            if (dir.DirectoryExists() == false)
            {
                try
                {
                    dir.DirectoryCreate();
                }
                catch (Exception ex)
                {
                    throw new FileSystemException("Ошибка создания каталога сообщений", ex);
                }
            }
        }
    }
}
