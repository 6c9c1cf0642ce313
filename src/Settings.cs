using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace prjMIVONIA
{
    /// <summary>
    /// Settings kept in settings.json: the permissions path, the temp file extension and the
    /// rights of each principal as "principal#rights"
    /// </summary>
    public class Settings
    {

        public string PERMISSIONSPATH = "";
        public string TMPEXTENSION = "";
        public List<string> PERMISSIONS = new List<string>();

        /// <summary>
        /// Store the rights of a principal, replacing its previous entry
        /// </summary>
        /// <param name="principal"></param>
        /// <param name="rights"></param>
        public void updatePermissions(string principal, string rights)
        {
            int index = PERMISSIONS.FindIndex(p => p.Split('#')[0] == principal);
            if (index < 0)
            {
                PERMISSIONS.Add(principal + "#" + rights);
            }
            else
            {
                PERMISSIONS[index] = principal + "#" + rights;
            }
        }
        /// <summary>
        /// Check the boxes of the rights stored for a principal (the codes of a box are its name
        /// split on 'i', less the first segment)
        /// </summary>
        /// <param name="gb"></param>
        /// <param name="principal"></param>
        public void loadPrincipal(ref GroupBox gb, string principal)
        {
            string entry = PERMISSIONS.Find(p => p.Split('#')[0] == principal);
            string[] rights = entry == null ? new string[0] : entry.Split('#')[1].Split(',');

            foreach (Control c in gb.Controls)
            {
                if (c is CheckBox)
                {
                    ((CheckBox)c).Checked = rights.Contains("F") || c.Name.Split('i').Skip(1).All(rights.Contains);
                }
            }
        }
    }
}
