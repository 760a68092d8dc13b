// Stand-in for the profile editor's profile nodes: a named node and the mode (Shift) node.
namespace SaiNode
{
    public class Base
    {
        public Base(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}

namespace SaiNode.Schema.SD
{
    public class Shift : SaiNode.Base
    {
        public Shift(string name)
            : base(name)
        {
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
