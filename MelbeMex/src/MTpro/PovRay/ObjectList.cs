/*
 * Plain list of Object3D instances, adding only a default constructor.
 */
using System.Collections.Generic;
using System.Drawing.Text;
using System.Windows.Forms;


namespace MTpro.PovRay
{
class ObjectList
    : List<Object3D>
{
    public ObjectList()
        : base()
    {
    }

}

}
