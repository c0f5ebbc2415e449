// Stand-in for the Windows WMI service, so that the suite runs under Mono on Linux.
// $WMI_ROOT/<namespace>/<class>/ (lower-cased) holds one file an instance, one Property=Value a line.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ObjectGetOptions { }

    public class InvokeMethodOptions { }

    public class ManagementBaseObject
    {
        Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName]
        {
            // A property that is not defined gives null in this stub, unlike WMI, which throws a
            // ManagementException.
            get { return properties.ContainsKey(propertyName) ? properties[propertyName] : null; }
            set { properties[propertyName] = value; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        string file;

        internal ManagementObject(string file)
        {
            this.file = file;
            foreach (string line in File.ReadAllLines(file).Where(l => l.Contains("=")))
            {
                // Every value stays a string here, while WMI gives typed values such as integers.
                this[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            }
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            return new ManagementBaseObject();
        }

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            // Other method names do nothing in this stub and give an empty result, unlike WMI,
            // which runs the named method.
            if (methodName == "WmiSetBrightness")
            {
                // The monitor of the same file name takes the new level.
                string monitor = Path.Combine(Path.GetDirectoryName(file), "../wmimonitorbrightness", Path.GetFileName(file));
                var lines = File.Exists(monitor) ? File.ReadAllLines(monitor).Where(l => !l.StartsWith("CurrentBrightness=")) : new string[0];
                File.WriteAllLines(monitor, lines.Concat(new[] { "CurrentBrightness=" + inParameters["Brightness"] }).ToArray());
            }
            return new ManagementBaseObject();
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    public class ManagementObjectSearcher
    {
        ManagementClass source;

        // The only query form is "SELECT * FROM <class>".
        public ManagementObjectSearcher(string scope, string queryString)
        {
            source = new ManagementClass(scope, queryString.Split(' ').Last(), null);
        }

        public ManagementObjectCollection Get()
        {
            return source.GetInstances();
        }
    }

    public class ManagementClass
    {
        string folder;

        public ManagementClass(string scope, string path, ObjectGetOptions options)
        {
            folder = Path.Combine(scope.ToLowerInvariant().Replace('\\', '/'), path.ToLowerInvariant());
        }

        public ManagementObjectCollection GetInstances()
        {
            ManagementObjectCollection instances = new ManagementObjectCollection();
            string root = Environment.GetEnvironmentVariable("WMI_ROOT");
            if (root != null && Directory.Exists(Path.Combine(root, folder)))
            {
                instances.AddRange(Directory.GetFiles(Path.Combine(root, folder)).OrderBy(f => f, StringComparer.Ordinal).Select(f => new ManagementObject(f)));
            }
            return instances;
        }
    }
}
