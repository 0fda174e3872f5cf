/*
 * Application settings holding the library root folders, stored as Config.xml under the user's
 * application data folder. Instance reads the file on first access, or starts empty when the file
 * is absent, and then keeps that one object for the process. Save writes the object back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace mveEngine
{
    public class Config
    {
        private static readonly string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MetaVideoEditorEvolved", "Config.xml");
        private static Config instance;

        public List<string> RootFolders { get; set; } = new List<string>();

        public static Config Instance
        {
            get
            {
                if (instance == null)
                {
                    if (File.Exists(file))
                        using (var stream = File.OpenRead(file))
                            instance = (Config)new XmlSerializer(typeof(Config)).Deserialize(stream);
                    else
                        instance = new Config();
                }
                return instance;
            }
        }

        public void Save()
        {
            // Save creates the settings folder on first use, and File.Create overwrites any
            // earlier file.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (var stream = File.Create(file))
                new XmlSerializer(typeof(Config)).Serialize(stream, this);
        }
    }
}
