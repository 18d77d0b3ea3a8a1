/*
 * Holds localized marketing data for one DayLightSystem. Article number, name and description are
 * stored through SetLdi and GetLdi under TranslationType keys, while manufacturer, timestamps and
 * attached files are plain properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using Dial.Weltarel.Data.Model.Article.Base;
using Dial.Weltarel.Data.Model.Culture;
using Dial.Weltarel.Data.Properties;

namespace Dial.Weltarel.Data.Model.Marketing
{
  public class MarketingInfo : LanguageDependentObject
  {
    public virtual DayLightSystem DayLightSystem { get; set; }
    public virtual DateTime CreatedOn { get; set; }
    public virtual DateTime LastUpdate { get; set; }
    public virtual string Manufacturer { get; set; }

    public virtual ISet<MarketingInfoFile> Files { get; set; }

    // ShortCut
    public virtual string DefaultArticleNumber
    {
      get { return GetLdi(name: TranslationType.Number); }
      set { SetLdi(value, name: TranslationType.Number); }
    }
    public virtual string DefaultArticleName
    {
      get { return GetLdi(name: TranslationType.Name); }
      set { SetLdi(value, name: TranslationType.Name); }
    }
    public virtual string DefaultDescriptionText
    {
      get { return GetLdi(name: TranslationType.Description); }
      set { SetLdi(value, name: TranslationType.Description); }
    }

    /// <summary>
    /// Both timestamps take the local clock at construction and Files starts empty; no setter in
    /// this class refreshes LastUpdate.
    /// </summary>
    public MarketingInfo()
    {
      CreatedOn = DateTime.Now;
      LastUpdate = DateTime.Now;
      Files = new HashSet<MarketingInfoFile>();
    }

    /// <summary>
    /// Chains to the parameterless constructor first, so the timestamps and Files are set before
    /// the three texts are written.
    /// </summary>
    public MarketingInfo(string articleNumber, string articleName, string articleDescription):this()
    {
      SetLdi(articleNumber, name: TranslationType.Number);
      SetLdi(articleName, name: TranslationType.Name);
      SetLdi(articleDescription, name: TranslationType.Description);
    }
  }
}
