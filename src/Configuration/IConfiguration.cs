/*
 * Contract for reading typed configuration sections, with or without a section name and with or
 * without a defaultFunc delegate, and for saving changes.
 */
using System;
using System.Configuration;

namespace Fentedor.Revit.Configuration
{
    public interface IConfiguration
    {
        T GetSection<T>() where T : ConfigurationSection;
        T GetSection<T>(Func<T> defaultFunc)  where T : ConfigurationSection;
        T GetSection<T>(string name) where T : ConfigurationSection;
        T GetSection<T>(string name, Func<T> defaultFunc) where T : ConfigurationSection;
        
        void Save();
    }
}
