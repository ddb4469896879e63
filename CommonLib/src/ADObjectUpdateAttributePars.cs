/*
 * Plain field holder: strings default to empty, both indexing flags to false, and the starting
 * index and step to 1.
 */
namespace CommonLib
{
   public class ADObjectUpdateAttributePars
   {
      public string LdapName = string.Empty;
      public string DisplayName = string.Empty;
      public string Value = string.Empty;
      public bool PrefixIndexing;
      public bool SuffixIndexing = false;
      public int StartingIndex = 1;
      public int Step = 1;
   }
}
