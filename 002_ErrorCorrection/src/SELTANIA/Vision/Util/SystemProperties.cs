/*
 * Holds process-wide static state: a debug flag and a name-to-string property table.
 * registerAppArgs matches arguments against StringTable entries to set either one, and getProperty
 * checks the environment before the table.
 */
namespace SELTANIA.Vision.Util;
using System.Collections;
using System;
using TextResources;

public class SystemProperties
{
    private static System.Collections.Hashtable props = new System.Collections.Hashtable();
    private static bool bDebug = false;

    public static bool getDebug()
    {
        return bDebug;
    }

    public static void setDebug(bool b)
    {
        bDebug = b;
    }

    public static void registerAppArgs(String[] args)
    {
        int i;
        // Each argument is tested against both entries, so one list can set both.
        for (i = 0; i < args.GetLength(0); i++)
        {
            if (args[i].ToLower().Equals(StringTable.GetString170()))
                setDebug(true);
            if (args[i].ToLower().Equals(StringTable.GetString171()))
                setProperty(StringTable.GetString172(), StringTable.GetString34());
        }
    }

    public static void setProperty(String name, String val)
    {
        props[name] = val;
    }

    public static String getProperty(String name, String def)
    {
        try
        {
            // A set, non-empty environment variable wins; an empty or missing table entry yields
            // def.
            string value = Environment.GetEnvironmentVariable(name);
            if (value == null)
                value = StringTable.GetString32();
            if (value.Length == 0)
            {
                value = (string)props[name];
            }
            if (value == null)
                return def;
            if (value.Length == 0)
                return def;
            return value;
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.StackTrace);
            return def;
        }
    }
}
