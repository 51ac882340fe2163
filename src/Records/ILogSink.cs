/*
 * Declares a sink that receives each log text line.
 */
namespace App.Records {
	public interface ILogSink {
        void Write(string text);
	}
}
