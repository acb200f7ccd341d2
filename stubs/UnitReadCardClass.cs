// Stand-in for the card reader maker's ReadCard component and its reader: the card that lies on
// a reader of kind ickj at port com is the text file "<ickj>-COM<com>.txt" in the current folder.
using System.IO;

namespace ReadCard
{
    public class UnitReadCardClass
    {
        public string ReadCard(string mode, string ickj, sbyte com)
        {
            return File.ReadAllText(ickj + "-COM" + com + ".txt");
        }
    }
}
