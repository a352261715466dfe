using System;
using System.Text;

namespace AppMergeDev
{
    // Runs the job of mod_fb named by the first argument on the arguments after it.
    internal static class Program
    {
        public static void Main(string[] args)
        {
            switch (args[0])
            {
                case "random":
                    int len = int.Parse(args[1]);
                    bool upper = args.Length > 2 && args[2] == "upper";
                    Console.WriteLine(mod_fb.GenerateRandomString(ref len, ref upper));
                    break;
                case "save":
                    mod_fb.SaveFromResource(args[1], Encoding.UTF8.GetBytes(args[2]));
                    break;
                case "delete":
                    string name = args[1];
                    mod_fb.DelFile(ref name);
                    break;
                case "pdb":
                    mod_fb.DeletePDB(args[1]);
                    break;
                case "dll":
                    mod_fb.DeleteDLLFromFolder(args[1]);
                    break;
                case "clear":
                    mod_fb.tryClearAllFiles();
                    break;
                case "cmd":
                    bool feedback = false;
                    mod_fb.RunCMD(args[1], ref feedback, Flag(args, 2), Flag(args, 3), Flag(args, 4));
                    Console.WriteLine(feedback);
                    break;
            }
        }

        private static bool Flag(string[] args, int i)
        {
            return args.Length > i && bool.Parse(args[i]);
        }
    }
}
