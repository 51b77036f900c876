using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TALLEVIO
{
    public partial class FormListView : Form
    {
        public FormListView()
        {
            InitializeComponent();
            listView.DoubleClick += new EventHandler(listView_DoubleClick);
        }

        private void listView_DoubleClick(object sender, EventArgs e)
        {
            if (listView.SelectedIndices.Count > 0)
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Lists caption, language and version of each file and shows the list modally.
        /// </summary>
        /// <returns>The chosen entry after OK or a double-click; null otherwise.</returns>
        public Manual.FileInfoT OpenDialog(List<Manual.FileInfoT> files)
        {
            listView.Items.Clear();
            foreach (Manual.FileInfoT file in files)
            {
                listView.Items.Add(new ListViewItem(new string[] { file.caption, file.language, file.version }));
            }
            if (listView.Items.Count > 0)
                listView.Items[0].Selected = true;

            if (ShowDialog() == DialogResult.OK && listView.SelectedIndices.Count > 0)
                return files[listView.SelectedIndices[0]];
            return null;
        }
    }
}
