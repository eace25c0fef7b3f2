/*
 * Pairs a button id with a Guid, like ButtonInfo's ID and Hash.
 */
using System;

namespace Garvifen.Common.BusinessObjects
{
    public class ButtonHash
    {
        public int ButtonId { get; set; }
        public Guid Hash {get;set;}
    }
}
