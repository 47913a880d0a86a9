/*
 * Round-trips ConfigData through files in the temp folder, with each test using a fresh random
 * name from NewPath, and checks how Load and BinaryStream.LoadFromBinaryFile fail on a missing
 * file, on an object of another type and on a type the loader does not allow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Xunit;

namespace ConfigDLL.Tests
{
    public class SaveLoadTests
    {
        private static string NewPath()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dat");
        }

        [Fact]
        public void SaveThenLoadGivesBackTheChangedFields()
        {
            string path = NewPath();
            var data = new ConfigData();
            data.Player_Name = "Alice";
            data.EXIT_KEY = 16;
            data.BGM_Volume = 9;
            data.SE_MUTE = true;

            ConfigFunctions.Save(data, path);
            ConfigData loaded = ConfigFunctions.Load(path);
            Assert.Equal("Alice", loaded.Player_Name);
            Assert.Equal(16, loaded.EXIT_KEY);
            Assert.Equal(9, loaded.BGM_Volume);
            Assert.True(loaded.SE_MUTE);

            ConfigFunctions.Save(new ConfigData(), path);
            // Saving the defaults over the same file must replace the earlier values, so loading
            // gives back the default name.
            Assert.Equal(new ConfigData().Player_Name, ConfigFunctions.Load(path).Player_Name);
            File.Delete(path);
        }

        [Fact]
        public void LoadRejectsAMissingFileAndAnotherType()
        {
            string path = NewPath();
            // Assert.Throws matches the exact type, so a missing file must surface as plain
            // Exception, not as a subclass such as FileNotFoundException.
            Assert.Throws<Exception>(() => ConfigFunctions.Load(path));

            BinaryStream.SaveToBinaryFile("not a config", path);
            // The string saves without error, but Load must reject it as a cast failure because it
            // is not a ConfigData.
            Assert.Throws<InvalidCastException>(() => ConfigFunctions.Load(path));
            File.Delete(path);
        }

        [Fact]
        public void LoadFromBinaryFileRejectsTypesFromOutsideTheAssembly()
        {
            string path = NewPath();
            BinaryStream.SaveToBinaryFile(new List<int> { 1, 2 }, path);

            var e = Assert.Throws<SerializationException>(() => BinaryStream.LoadFromBinaryFile(path));
            Assert.StartsWith("Type not allowed: ", e.Message);
            // The failed load must have closed the file, so it can be opened unshared.
            new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
            File.Delete(path);
        }
    }
}
