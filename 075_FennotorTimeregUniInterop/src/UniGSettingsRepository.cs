/*
 * Reads, writes, deletes and lists settings grouped by category through the dynamic GSettings
 * object of a fresh factory-created instance per call. Each method works inside a ScopedUS using
 * block, targets the main database, turns the category name into the ID AddCategory returns, and
 * passes that ID with the PerUser flag.
 */
using System.Collections.Generic;
using Fennotor.Common.UniInterop;
using Fennotor.Timereg.Common;

namespace Fennotor.Timereg.UniInterop
{
  public class UniGSettingsRepository : IGSettingsRepository
  {
    private readonly IUniUSFactory uniUsFactory;

    public UniGSettingsRepository(IUniUSFactory uniUsFactory)
    {
      this.uniUsFactory = uniUsFactory;
      // Settings default to per user; each call reads the flag when it runs.
      PerUser = true;
    }

    public bool PerUser { get; set; }

    public string Get(string categoryName, string settingName)
    {
      dynamic us = uniUsFactory.CreateUniUS();
      using (new ScopedUS(us))
      {
        dynamic gSettings = us.stdLib.GSettings;
        gSettings.UseMainDatabase = true;
        int categoryID = gSettings.AddCategory(categoryName);
        // A null from GetSettingEx reaches callers as an empty string.
        return gSettings.GetSettingEx(settingName, categoryID, PerUser) ?? string.Empty;
      }
    }

    public void Set(string categoryName, string settingName, string value)
    {
      dynamic us = uniUsFactory.CreateUniUS();
      using (new ScopedUS(us))
      {
        dynamic gSettings = us.stdLib.GSettings;
        gSettings.UseMainDatabase = true;
        int categoryID = gSettings.AddCategory(categoryName);
        gSettings.SaveSettingEx(settingName, value, categoryID, PerUser);
      }
    }

    public void Delete(string categoryName, string settingName)
    {
      dynamic us = uniUsFactory.CreateUniUS();
      using (new ScopedUS(us))
      {
        dynamic gSettings = us.stdLib.GSettings;
        gSettings.UseMainDatabase = true;
        int categoryID = gSettings.AddCategory(categoryName);
        gSettings.DeleteSettingEx(settingName, categoryID, PerUser);
      }
    }

    /// <summary>
    /// As an iterator, nothing runs until enumeration starts, and the ScopedUS scope stays open
    /// until enumeration ends or the enumerator is disposed.
    /// </summary>
    public IEnumerable<string> GetSettingList(string categoryName)
    {
      dynamic us = uniUsFactory.CreateUniUS();
      using (new ScopedUS(us))
      {
        dynamic gSettings = us.stdLib.GSettings;
        gSettings.UseMainDatabase = true;
        int categoryID = gSettings.AddCategory(categoryName);
        CText settings = new CText { TextData = gSettings.GetSettingsList(categoryID, PerUser) };
        for (int i = 0; i < settings.RowCount; i++)
        {
          // Yields the column-1 cell of each row.
          yield return settings[i, 1];
        }
      }
    }
  }
}
