/*
 * Holds a list id and two string lists of workers for a print settings form.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace MelbeMex
{
    public class SettingsFormPrintWorkers
    {
        public int ListId { get; set; }
        public List<string> WorkersList { get; set; }

        public List<string> WorkersListGroup { get; set; }
    }
}
