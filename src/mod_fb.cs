using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace AppMergeDev
{
    internal static class mod_fb
    {
        public static void DelFile(ref string files)
        {
            try
            {
                // The name is taken relative to the current directory. A missing or locked file
                // throws, and the error is swallowed.
                My.MyProject.Computer.FileSystem.DeleteFile(My.MyProject.Computer.FileSystem.CurrentDirectory + "\\" + files);
            }
            catch (Exception ex)
            {
                // Clearing the VB error state means later Err checks see no error from this
                // delete.
                ProjectData.SetProjectError(ex);
                Exception exception = ex;
                ProjectData.ClearProjectError();
            }
        }
        public static void DeletePDB(string Folder)
        {
            try
            {
                if (Directory.Exists(Folder))
                {
                    // One failed delete ends this folder's call, skipping its remaining files and
                    // subfolders. The parent call catches nothing from here, so its other
                    // subfolders are still processed.
                    string[] files = Directory.GetFiles(Folder, "*.pdb");
                    int i = 0;
                    string f;
                    for (; i < files.Length; i++)
                    {
                        f = files[i];
                        File.Delete(f);
                    }
                    string[] dir = Directory.GetDirectories(Folder);
                    for (int c = 0; c < dir.Length; c++)
                    {
                        string d = dir[c];
                        DeletePDB(d);
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception exception = ex;
                ProjectData.ClearProjectError();
            }
        }
        public static void DeleteDLLFromFolder(string Folder)
        {
            try
            {
                if (Directory.Exists(Folder))
                {
                    // One failed delete ends this folder's call, skipping its remaining files and
                    // subfolders. The parent call still goes on with its other subfolders.
                    string[] files = Directory.GetFiles(Folder, "*.dll");
                    int i = 0;
                    string f;
                    for (; i < files.Length; i++)
                    {
                        f = files[i];
                        File.Delete(f);
                    }
                    string[] dir = Directory.GetDirectories(Folder);
                    for (int c = 0; c < dir.Length; c++)
                    {
                        string d = dir[c];
                        DeleteDLLFromFolder(d);
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception exception = ex;
                ProjectData.ClearProjectError();
            }
        }
        public static void tryClearAllFiles()
        {
            string tmpFileName = "ILMerge.exe";
            DelFile(ref tmpFileName);
            tmpFileName = "System.Compiler.dll";
            DelFile(ref tmpFileName);
            tmpFileName = "target.exe";
            DelFile(ref tmpFileName);
            // Both sweeps walk the whole tree under the current directory, not only its top level.
            DeletePDB(My.MyProject.Computer.FileSystem.CurrentDirectory);
            DeleteDLLFromFolder(My.MyProject.Computer.FileSystem.CurrentDirectory);
        }
        public static void RunCMD(string command, ref bool feedback, bool ShowWindow = false, bool WaitForProcessComplete = false, bool permanent = false)
        {
            var proc = default(Process);
            proc = new Process();
            var procStartInfo = default(ProcessStartInfo);
            procStartInfo = new ProcessStartInfo();
            // /K keeps the console open after the command, used only when the window is shown and
            // permanent is set; otherwise /C closes it. For example, command "dir" with defaults
            // gives " /C dir".
            procStartInfo.Arguments = " " + Interaction.IIf(ShowWindow && permanent, "/K", "/C") + " " + command;
            procStartInfo.FileName = "cmd.exe";
            procStartInfo.CreateNoWindow = !ShowWindow;
            if (ShowWindow)
            {
                procStartInfo.WindowStyle = ProcessWindowStyle.Normal;
            }
            else
            {
                procStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            }

            proc.StartInfo = procStartInfo;
            proc.Start();
            if (WaitForProcessComplete)
            {
                // Blocks the caller until cmd.exe exits. feedback is set only on this path and is
                // left unchanged when not waiting.
                while (!proc.HasExited)
                    ;
                feedback = true;
            }
        }
        public static string GenerateRandomString(ref int len, ref bool upper)
        {
            var rand = new Random();
            char[] acceptablevalues = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLOMNOPQRSTUVWXYZ0123456789".ToCharArray();
            string tmp = string.Empty;
            int i = 0;
            // A len of zero or less skips the loop and returns an empty string.
            int loopTo = len - 1;
            for (i = 0; i <= loopTo; i++)
                tmp += Conversions.ToString(acceptablevalues[rand.Next(unchecked(acceptablevalues.Length))]);
            // Upper-casing is applied after generation, so upper only changes letters and keeps
            // the length.
            return Conversions.ToString(Interaction.IIf(upper, tmp.ToUpper(), tmp));
        }
        public static void SaveFromResource(string FilePath, object File)
        {
            try
            {
                // A File that is not a byte array fails this cast and the error is swallowed.
                // Append is false, so an existing file is overwritten.
                var bytes = (byte[])File;
                My.MyProject.Computer.FileSystem.WriteAllBytes(FilePath, bytes, false);
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                System.Exception exception = ex;
                ProjectData.ClearProjectError();
            }
        }
    }
}
