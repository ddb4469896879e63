/*
 * Pairs an attribute name with a list of checked item strings, using plain properties over private
 * fields.
 */
using System;
using System.Collections.Generic;

namespace CommonLib
{
   public class AttributeInfo
   {
      public string Attribute
      {
         get { return attribute; }
         set { attribute = value; }
      }

      public List<string> CheckedItems
      {
         get { return checkedItems; }
         set { checkedItems = value; }
      }

      string attribute;
      /// <summary>
      /// Null until assigned, so readers should check it before use.
      /// </summary>
      List<string> checkedItems;
   }
}
