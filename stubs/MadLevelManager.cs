// Stand-in for the MadLevelManager asset: a small level manager that reads the game's level list
// (levels.txt beside the program: group|name|type|scene|arguments, one level a line, in order)
// and loads levels by name. The list defines no extensions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace MadLevelManager
{
    public static class MadLevel
    {
        public enum Type { Level, Other }

        static MadLevelConfiguration configuration;
        public static string arguments, currentLevelName, currentGroupName;

        public static MadLevelConfiguration activeConfiguration =>
            configuration ??= new MadLevelConfiguration(Path.Combine(AppContext.BaseDirectory, "levels.txt"));

        public static bool hasExtension => false;
        public static bool CanContinue() => false;
        public static void Continue() => throw new InvalidOperationException("The level list defines no extensions");

        public static void LoadLevelByName(string levelName)
        {
            var level = activeConfiguration.FindLevelByName(levelName);
            currentLevelName = level.name;
            currentGroupName = activeConfiguration.groups[level.groupId].name;
            arguments = level.arguments;
            Application.LoadLevel(level.scene);
        }

        static MadLevelConfiguration.Level NextInGroup(Type type)
        {
            var current = activeConfiguration.FindLevelByName(currentLevelName);
            return activeConfiguration.levels.FirstOrDefault(l =>
                l.groupId == current.groupId && l.type == type && l.order > current.order);
        }

        public static bool HasNextInGroup(Type type) => NextInGroup(type) != null;
        public static void LoadNextInGroup(Type type) => LoadLevelByName(NextInGroup(type).name);
    }

    public class MadLevelConfiguration
    {
        public class Group { public int id; public string name; }

        public class Level
        {
            public string name, scene, arguments;
            public MadLevel.Type type;
            public int groupId, order;
        }

        public readonly List<Group> groups = new List<Group>();
        public readonly List<Level> levels = new List<Level>();

        public MadLevelConfiguration(string file)
        {
            foreach (var fields in File.ReadAllLines(file).Where(l => l.Trim() != "" && !l.StartsWith("#")).Select(l => l.Split('|')))
            {
                var group = FindGroupByName(fields[0]);
                if (group == null) groups.Add(group = new Group { id = groups.Count, name = fields[0] });
                levels.Add(new Level
                {
                    name = fields[1], type = Enum.Parse<MadLevel.Type>(fields[2]), scene = fields[3],
                    arguments = fields[4], groupId = group.id, order = levels.Count
                });
            }
        }

        public Level FindLevelByName(string levelName) => levels.FirstOrDefault(l => l.name == levelName);
        public Group FindGroupByName(string groupName) => groups.FirstOrDefault(g => g.name == groupName);
    }

    /// <summary>What the player has done, kept in PlayerPrefs.</summary>
    public static class MadLevelProfile
    {
        public static void SetCompleted(string levelName, bool completed) =>
            PlayerPrefs.SetInt("level_" + levelName + "_completed", completed ? 1 : 0);

        public static bool IsCompleted(string levelName) => PlayerPrefs.GetInt("level_" + levelName + "_completed") == 1;
    }
}
