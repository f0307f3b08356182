/*
 * Outer boundary of a polygon as a list of vertex indices, together with the Hole rings inside it;
 * addHole appends and returns a new Hole, and getHoleIndex(h, v) reads entry v of hole h.
 */
using System.Collections.Generic;
using System.Drawing.Text;
using System.Windows.Forms;


namespace MTpro.PovRay
{
class OuterRing
    : List<int>
{

    public Hole addHole() {
        holes.Add(new Hole());
        return holes[holes.Count - 1];
    }

    public List<Hole> getHoles() {
        return holes;
    }

    public Hole getHole(int h) {
        return holes[h];
    }

    public int getHoleIndex(int h, int v) {
        return holes[h][v];
    }

    private List<Hole> holes = new List<Hole>();

    }
}
