/*
 * Declares one method that implementers use to turn a file name into a path string.
 */
namespace X_Ugaritic
{
	public interface IFileHelper
	{
		string GetLocalFilePath(string filename);
	}
}
