/*
 * A drop-down-only combo box that starts with two fixed entries, "共享文件" and "共享类型", which a later
 * DataSource replaces.
 */
using System.Windows.Forms;

namespace FileCom
{
    //一般来说是直接从数据库中获得的，这样做的目的是使得能被指示出文件类型
    public class ComboBoxEx :ComboBox
    {
        public ComboBoxEx()
        {
            this.Items.Add("共享文件");
            this.Items.Add("共享类型");
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }
    }
}
