/*
 * Copies a 300000-byte file through FileDBClass, one block at a time, into a target that already
 * holds 400000 zero bytes. The loop runs for 300000, 168928 and 37856 bytes left, which gives
 * three blocks; the last one is 300000 - 262144 = 37856 bytes. The copy must equal the source,
 * which holds only if block 0 truncates the longer target.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace FileCom.Tests
{
    public class FileDBClassTests : FormTest
    {
        [Fact]
        public void Copies_a_file_block_by_block_and_starts_afresh_at_block_zero()
        {
            string source = LocalFile("source.bin", 300000);
            string target = Path.Combine(folder, "copy.bin");
            // The stale target is longer than the source. Without the truncation at block 0, its
            // last 100000 zero bytes would survive, and the final comparison would fail.
            File.WriteAllBytes(target, new byte[400000]);
            FileDBClass.FileDBClass reader = new FileDBClass.FileDBClass();
            reader.FileFullName = source;
            FileDBClass.FileDBClass writer = new FileDBClass.FileDBClass();
            writer.FileStorePathFromConfig = folder;
            writer.FileName = "copy.bin";
            int blocks = 0;
            for (long left = 300000; left > 0; left -= 131072, blocks++)
            {
                reader.ReadFile(blocks);
                writer.BlockIndex = blocks;
                writer.FileBuffer = reader.FileBuffer;
                writer.SaveFile();
            }
            Assert.Equal(3, blocks);
            Assert.Equal(300000, reader.FileLength);
            Assert.Equal(300000 - 2 * 131072, reader.FileBuffer.Length);
            Assert.True(File.ReadAllBytes(source).SequenceEqual(File.ReadAllBytes(target)));
        }
    }
}
