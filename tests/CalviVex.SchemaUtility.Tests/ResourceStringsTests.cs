/*
 * Checks the private string Table of ResourceStrings: its sorted keys are offsets, and each string
 * must exactly fill the room up to the next offset, except before a block start, where it may be
 * shorter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

namespace CalviVex.SchemaUtility.Tests
{
    public class ResourceStringsTests
    {
        [Fact]
        public void EachStringFillsTheRoomUpToTheNextOffset()
        {
            var table = (Dictionary<int, string>)typeof(LoginForm).Assembly.GetType("CalviVex.SchemaUtility.ResourceStrings")
                .GetField("Table", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // The blocks of the table that the code uses: LoginForm's, QB_Type, BuildTable's and the assembly resolver's.
            int[] blocks = { 0, 3754, 8316, 14400 };
            int[] offsets = table.Keys.OrderBy(o => o).ToArray();

            Assert.Equal(blocks, offsets.Where(o => blocks.Contains(o)));
            for (int i = 0; i + 1 < offsets.Length; i++)
            {
                // Room counts 4 before each string and 2 per character: offsets 100 and 124 leave
                // (124 - 100 - 4) / 2 = 10 characters.
                int room = (offsets[i + 1] - offsets[i] - 4) / 2;
                if (blocks.Contains(offsets[i + 1]))
                    Assert.True(table[offsets[i]].Length <= room, offsets[i].ToString());
                else
                    Assert.True(table[offsets[i]].Length == room, offsets[i] + ": \"" + table[offsets[i]] + "\" is not " + room + " long");
            }
        }
    }
}
