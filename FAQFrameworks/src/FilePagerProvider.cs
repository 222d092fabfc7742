/*
 * Treats a binary file as a flat list of 4-byte integers and reads it one page at a time. The
 * constructor opens the file and keeps it open until Dispose. PageSize must be set before ListPage
 * or PageCount, which multiply and divide by it. AppendInt writes one integer at the end of a
 * file, adding one to Count.
 */
using System.Collections.Generic;
using System.IO;
namespace FAQFrameworks
{
    public class FilePagerProvider : System.IDisposable
    {
        private BinaryReader binaryReader;
        private FileStream stream;

        public FilePagerProvider(string filePath)
        {
            stream = new FileStream(filePath, FileMode.Open);
            binaryReader = new BinaryReader(stream);
         }

        public int PageSize
        {
            get;
            set;
        }

        public IEnumerable<int> ListPage(int pageIndex)
        {
            // Page n starts at byte n*4*PageSize; e.g. with PageSize 10, page 2 starts at byte 80,
            // and with Count 25 that last page holds 5 values.
            stream.Seek(pageIndex *4*PageSize, SeekOrigin.Begin);
            int[] result = new int[System.Math.Min(PageSize, Count - pageIndex * PageSize)];
            for (int i = 0; i < result.Length ; i++)
            {
                result[i] = binaryReader.ReadInt32();
            }
            return result;
        }

        public int Count
        {
            get
            {
                return (int)stream.Length / 4;
            }
        }

        public int PageCount
        {
            get
            {
                // Rounds up: Count 25 with PageSize 10 gives 2, then 3 for the partial page.
                int result = Count /PageSize;
                if (Count % PageSize != 0)
                {
                    result++;
                }
                return result;
            }
        }

        public void Dispose()
        {
            binaryReader.Close();
        }

        public static void AppendInt(string filePath, int index)
        {
            using (FileStream stream = new FileStream(filePath, FileMode.Append))
            {
                BinaryWriter writer = new BinaryWriter(stream);
                writer.Write(index);
            }
        }
    }
}
