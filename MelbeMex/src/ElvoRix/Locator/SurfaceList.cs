/*
 * List of Surface objects with no members of its own.
 */
using System.Collections.Generic;

namespace ElvoRix.Locator {
    public class SurfaceList : List<Surface> {
    }
}
