/*
 * Holds one name string; the class is internal, so it is visible only inside its own assembly.
 */
namespace MVCGenerator
{
	internal class EntityType
	{
		private string _name;
		public string Name {
			get {
				return _name;
			}
			set {
				_name = value;
			}
		}
	}
}
