// Stand-in for Visual Studio's automation model (EnvDTE): a plain in-memory solution with its
// projects, their items and their globals.
using System.Collections.Generic;

namespace EnvDTE
{
    public class DTE
    {
        public Solution Solution { get; } = new Solution();
    }

    public class Solution
    {
        public Projects Projects { get; } = new Projects();
    }

    /// <summary>
    /// Indexes from 0 as a List does, while EnvDTE's Projects.Item counts from 1.
    /// </summary>
    public class Projects : List<Project>
    {
    }

    public class Project
    {
        public string Name { get; set; }
        public ProjectItems ProjectItems { get; } = new ProjectItems();
        public Globals Globals { get; } = new Globals();
    }

    public class ProjectItems : List<ProjectItem>
    {
    }

    public class ProjectItem
    {
        public string Name { get; set; }
    }

    public class Globals
    {
        private readonly Dictionary<string, object> variables = new Dictionary<string, object>();

        public object this[string name]
        {
            get { return variables[name]; }
            set { variables[name] = value; }
        }

        public bool get_VariableExists(string name)
        {
            return variables.ContainsKey(name);
        }
    }
}
