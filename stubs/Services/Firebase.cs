// Stand-in for Firebase Remote Config's ConfigValue (Firebase.RemoteConfig): one remote value, kept
// as its text and read as a long, double or bool. A missing value reads as 0 / false.
using System.Globalization;

namespace Firebase.RemoteConfig
{
	public struct ConfigValue
	{
		string text;

		public ConfigValue(string text)
		{
			this.text = text;
		}

		public string StringValue
		{
			get { return text ?? ""; }
		}

		public long LongValue
		{
			get { return text == null ? 0 : (long)double.Parse(text, CultureInfo.InvariantCulture); }
		}

		public double DoubleValue
		{
			get { return text == null ? 0 : double.Parse(text, CultureInfo.InvariantCulture); }
		}

		public bool BooleanValue
		{
			get { return text == "true" || text == "1"; }
		}
	}
}
