// Stand-in for the J# class library's java.util.Iterator, which no package registry serves.
// Only the members that the program calls.
namespace java.util
{
	public interface Iterator
	{
		bool hasNext();

		object next();
	}
}
