// Stand-in for the kernel's named base of its persisted objects (motions such as Auto): the
// framework's SerializableObjectBase with a Name, under which PresistenceService keeps the
// object's parameter file (Name.xml).
namespace Bravevia.Phoenix.MotionControl
{
    public abstract class SerializableObjectBase : Bravevia.Phoenix.Framework.SerializableObjectBase
    {
        protected SerializableObjectBase(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
