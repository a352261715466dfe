using System;
using System.IO;
using Xunit;

namespace AppMergeDev.Tests
{
    // Each test runs in a fresh temp folder made current, and the old one is put back after.
    public class ModFbTests : IDisposable
    {
        private readonly string oldDir = Directory.GetCurrentDirectory();
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ModFbTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            Directory.SetCurrentDirectory(dir);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(oldDir);
            Directory.Delete(dir, true);
        }

        private string Touch(string name)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, "x");
            return path;
        }

        [Fact]
        public void DelFileDeletesRelativeNameAndSwallowsMissing()
        {
            string path = Touch("a.txt");
            string name = "a.txt";
            mod_fb.DelFile(ref name);
            Assert.False(File.Exists(path));
            name = "missing.txt";
            mod_fb.DelFile(ref name);
        }

        [Theory]
        [InlineData("pdb", "dll")]
        [InlineData("dll", "pdb")]
        public void FolderSweepDeletesItsKindInSubfolders(string kind, string other)
        {
            string top = Touch("a." + kind), nested = Touch("sub/b." + kind);
            string kept = Touch("sub/c." + other), text = Touch("d.txt");
            if (kind == "pdb")
            {
                mod_fb.DeletePDB(dir);
            }
            else
            {
                mod_fb.DeleteDLLFromFolder(dir);
            }
            Assert.False(File.Exists(top) || File.Exists(nested));
            Assert.True(File.Exists(kept) && File.Exists(text));
        }

        [Fact]
        public void TryClearAllFilesRemovesMergeFilesAndKeepsTheRest()
        {
            string[] gone = { Touch("ILMerge.exe"), Touch("System.Compiler.dll"), Touch("target.exe"), Touch("sub/a.pdb"), Touch("sub/b.dll") };
            string kept = Touch("other.exe"), text = Touch("sub/c.txt");
            mod_fb.tryClearAllFiles();
            Assert.All(gone, f => Assert.False(File.Exists(f)));
            Assert.True(File.Exists(kept) && File.Exists(text));
        }

        [Fact]
        public void GenerateRandomStringKeepsLengthUpperCasesAndReachesLastValue()
        {
            int len = 1000;
            bool upper = false;
            Assert.Contains('9', mod_fb.GenerateRandomString(ref len, ref upper));
            upper = true;
            string s = mod_fb.GenerateRandomString(ref len, ref upper);
            Assert.Equal(1000, s.Length);
            Assert.Equal(s.ToUpper(), s);
            len = 0;
            Assert.Equal("", mod_fb.GenerateRandomString(ref len, ref upper));
        }

        [Fact]
        public void RunCmdRunsInCurrentFolderAndSetsFeedbackOnlyWhenWaiting()
        {
            bool feedback = false;
            mod_fb.RunCMD("echo hi > out.txt", ref feedback, false, true);
            Assert.True(feedback);
            Assert.Equal("hi", File.ReadAllText(Path.Combine(dir, "out.txt")).Trim());
            feedback = false;
            mod_fb.RunCMD("true", ref feedback);
            Assert.False(feedback);
        }

        [Fact]
        public void SaveFromResourceOverwritesAndIgnoresNonBytes()
        {
            string path = Touch("res.bin");
            mod_fb.SaveFromResource(path, new byte[] { 1, 2 });
            Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(path));
            string other = Path.Combine(dir, "none.bin");
            mod_fb.SaveFromResource(other, "not bytes");
            Assert.False(File.Exists(other));
        }
    }
}
