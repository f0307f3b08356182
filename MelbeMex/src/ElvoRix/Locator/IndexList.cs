/*
 * List of int indices that Surface uses for its outline and hole rings.
 */
using System.Collections.Generic;

namespace ElvoRix.Locator {
    public class IndexList : List<int> {
    }
}
