/*
 * Uses ConfigDLL as a game does: loads the settings file named on the command line, falling back
 * to the defaults when that fails, sets the player name if one is given, shows the checks and
 * saves the settings back. Usage: <settings file> [player name]
 */
using System;
using System.IO;

namespace ConfigDLL.Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: <settings file> [player name]");
                return 1;
            }
            string filename = args[0];

            ConfigData data;
            try
            {
                data = ConfigFunctions.Load(filename);
                Console.WriteLine("Loaded " + filename);
            }
            catch (Exception e)
            {
                //読み込めなかったらログを残して初期設定で続ける
                string log = filename + ".log";
                ConfigFunctions.WriteLog(log, e);
                Console.WriteLine("Load failed, logged to " + log + "; using the defaults");
                data = new ConfigData();
            }

            if (args.Length > 1)
                data.Player_Name = args[1];

            Console.WriteLine("Player name: " + data.Player_Name);
            Console.WriteLine("Name check (max 20): " + (ConfigFunctions.CheckName(data, 20) ? "passes" : "fails"));
            Console.WriteLine("Duplicate keys: " + string.Join(" ", ConfigFunctions.CheckDoubleKeys(data)));
            Console.WriteLine("Duplicate pads: " + string.Join(" ", ConfigFunctions.CheckDoublePads(data)));

            ConfigFunctions.Save(data, filename);
            Console.WriteLine("Saved to " + Path.GetFullPath(filename));
            return 0;
        }
    }
}
