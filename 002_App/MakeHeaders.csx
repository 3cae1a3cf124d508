// Makes the file-types database that HeadersStorageManager.LoadHeaders reads (frmBrowser.HeadersFile):
// the BinaryFormatter SortedDictionary<int, HeadersStorageManager> of the plain table
// 003_RawRecoveryWizard/OriginalHeaders.txt (index~offset~ext~description~header~footer).
// Run by the build: csharp -r:App.exe MakeHeaders.csx, with SEED and OUT set.
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using GallaLor.FileHeaders;

var table = new SortedDictionary<int, HeadersStorageManager>();
foreach (string line in File.ReadAllLines(Environment.GetEnvironmentVariable("SEED")))
{
    string[] field = line.Split('~');
    byte[] footer = field[5] == "" ? null : Array.ConvertAll(field[5].Split(' '), Convert.ToByte);
    table[Convert.ToInt32(field[0])] = new HeadersStorageManager(Convert.ToInt32(field[0]), Convert.ToInt32(field[1]), field[2], field[3].ToCharArray(), Array.ConvertAll(field[4].Split(' '), Convert.ToByte), footer, null);
}
using (FileStream output = File.Create(Environment.GetEnvironmentVariable("OUT")))
{
    new BinaryFormatter().Serialize(output, table);
}
