/*
 * Maps each Page subclass in the assembly that defines ManWindow, by its simple class name, to its
 * Type, and looks page types up by that name, returning null when the name is unknown.
 */
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
 
using System.Linq;
using System.Reflection;
using winreg.Pages;

namespace winreg.Helpers
{
    internal class PageHelper
    {
        private Dictionary<string, Type> PageTypeMap = new Dictionary<string, Type>();

        public PageHelper()
        {
            InitializePageTypeMap();
        }

        private void InitializePageTypeMap()
        {
            var assembly = typeof(ManWindow).Assembly;
            var pageTypes = assembly.GetTypes().Where(type => typeof(Page).IsAssignableFrom(type));
            foreach (var type in pageTypes)
            {
                // Keyed by Name without namespace, so same-named pages in different namespaces
                // collapse into one entry.
                PageTypeMap[type.Name] = type;
            }
        }

        public Type ConvertStringToPageType(string pageName)
        {
            if (PageTypeMap.ContainsKey(pageName))
            {
                return PageTypeMap[pageName];
            }
            return null; // Return null if the page type is not found
        }
    }
}
