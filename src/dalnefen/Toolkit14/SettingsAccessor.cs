
/*
 * Contract for a string-keyed settings store: string get and set, plus typed bool, int and double
 * reads.
 */
namespace dalnefen.Toolkit14
{
    public interface SettingsAccessor
    {
        string GetValue(string key, string defaultValue);
        void SetValue(string key, string value);

        string GetValue(string key);

        bool GetBool(string key, bool defaultValue = false);

        int GetInt(string key);

        double GetDouble(string key);
    }
}
