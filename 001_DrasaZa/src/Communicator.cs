/*
 * Declares an empty class that holds no state and does nothing when constructed.
 */
namespace DrasaZa
{
	public class Communicator
	{
		public Communicator()
		{
		}
	}
}
