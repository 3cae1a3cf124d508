/*
 * A serializable results node that carries drive, partition and machine names, a flag, an index,
 * and one file's extension and sector range. FileInfo holds child ResultsManager nodes and is
 * created empty for every instance.
 */
using System;
using System.Collections.Generic;

namespace RawRecoveryWizard
{
    [Serializable]
    public class ResultsManager
    {
        // String and Integer Types of variables are nodal values
        public string drivename;
        public string partitionname;
        public string machinename;
        public bool flag;
        public int index;
        public string fileextension;
        public long startingsector;
        public long endingsector;
        public List<ResultsManager> FileInfo = new List<ResultsManager>();

        public ResultsManager():base()
        {

        }
        /// <summary>
        /// Sets only the extension and the sectors, and the int sector arguments widen into the
        /// long fields.
        /// </summary>
        public ResultsManager(string extension, Int32 startsector, Int32 endsector)
        {
            this.fileextension = extension;
            this.startingsector = startsector;
            this.endingsector = endsector;
        }
    }
}
