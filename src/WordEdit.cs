/*
 * Plain data holder for a word: its id, language id, original text, and TList and DList, both
 * created empty.
 */
using System.Collections.Generic;

namespace Client
{
    public class WordEdit
    {
      public int Id;
      public int LangId;
      public string Original="";
      public List<TranslateItem> TList = new List<TranslateItem>();
      public List<string> DList=new List<string>();
    }    
}
