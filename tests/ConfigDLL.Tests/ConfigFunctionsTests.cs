/*
 * Exercises the config checks with xUnit: each test starts from a fresh ConfigData with its
 * defaults, changes one field to set up a case, and asserts what CheckDoubleKeys, CheckDoublePads,
 * CheckName and WriteLog return or leave on disk.
 */
using System;
using System.IO;
using Xunit;

namespace ConfigDLL.Tests
{
    public class ConfigFunctionsTests
    {
        [Fact]
        public void DefaultsHaveNoClashAndAValidName()
        {
            var data = new ConfigData();

            Assert.All(ConfigFunctions.CheckDoubleKeys(data), Assert.False);
            Assert.All(ConfigFunctions.CheckDoublePads(data), Assert.False);
            Assert.True(ConfigFunctions.CheckName(data, 20));
        }

        [Fact]
        public void CheckDoubleKeysFlagsBothClashingKeys()
        {
            var data = new ConfigData();
            // Copying one binding onto another is the smallest possible clash, and the expected
            // array marks both slots, positions 1 and 2 of the nine key results.
            data.CANCEL_KEY = data.DECIDE_KEY;

            Assert.Equal(new[] { false, true, true, false, false, false, false, false, false },
                ConfigFunctions.CheckDoubleKeys(data));
        }

        [Fact]
        public void CheckDoublePadsFlagsBothClashingPadsInItsOwnOrder()
        {
            var data = new ConfigData();
            data.PAD_SLOW = data.PAD_CANCEL;

            // Pad results have seven slots, and copying PAD_CANCEL onto PAD_SLOW marks positions 1
            // and 2.
            Assert.Equal(new[] { false, true, true, false, false, false, false },
                ConfigFunctions.CheckDoublePads(data));
        }

        [Fact]
        public void CheckNameCountsBytesAndRejectsAnEmptyName()
        {
            var data = new ConfigData();

            data.Player_Name = new string('a', 10);
            Assert.True(ConfigFunctions.CheckName(data, 20));
            // With a limit of 20, ten 'a' characters pass and eleven fail, so each 'a' must count
            // as two units toward the limit.
            data.Player_Name = new string('a', 11);
            Assert.False(ConfigFunctions.CheckName(data, 20));
            data.Player_Name = string.Empty;
            Assert.False(ConfigFunctions.CheckName(data, 20));
        }

        [Fact]
        public void WriteLogKeepsOnlyTheLatestException()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");

            ConfigFunctions.WriteLog(path, new InvalidOperationException("first"));
            Assert.Contains("InvalidOperationException: first", File.ReadAllText(path));

            // A second call on the same path must replace the file rather than append to it, since
            // the first message is gone afterwards.
            ConfigFunctions.WriteLog(path, new ArgumentException("second"));
            string text = File.ReadAllText(path);
            Assert.Contains("ArgumentException: second", text);
            Assert.DoesNotContain("first", text);
            File.Delete(path);
        }
    }
}
