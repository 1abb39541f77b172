// Stand-in for the J# class library's java.io.Serializable, which no package registry serves.
// A marker interface: .NET serialization goes by the [Serializable] attribute instead.
namespace java.io
{
	public interface Serializable
	{
	}
}
