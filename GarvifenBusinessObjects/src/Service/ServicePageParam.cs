using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Service
{
	[DataContract(Name = "ServicePageParam", Namespace = "")]
	public class ServicePageParam : IComparable, ICloneable
	{
		public ServicePageParam()
		{ }

		public ServicePageParam(int pageParamId, int? parentPageParamId, string pageParamName, decimal pageParamType, string stringValue, decimal? decimalValue, string defaultStringValue, decimal? defaultDecimalValue, string pageParamSubName)
		{
			this.pageParamId = pageParamId;
			this.parentPageParamId = parentPageParamId;
			this.pageParamName = pageParamName;
			this.pageParamType = pageParamType;
			this.stringValue = stringValue;
			this.decimalValue = decimalValue;
			this.defaultStringValue = defaultStringValue;
			this.defaultDecimalValue = defaultDecimalValue;
			this.pageParamSubName = pageParamSubName;
		}

		public override string ToString()
		{
			return this.PageParamName;
		}

		/// <summary>
		/// Ordering is by PageParamId only; a non-ServicePageParam argument, including null,
		/// throws.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj is ServicePageParam)
			{
				ServicePageParam t = (ServicePageParam)obj;
				return this.PageParamId.CompareTo(t.PageParamId);
			}
			throw new ArgumentException("Object is not a ServicePageParam");
		}

		public override int GetHashCode()
		{
			// The hash uses the id alone, matching Equals, so two Equal params hash the same.
			return this.pageParamId.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			ServicePageParam p = obj as ServicePageParam;
			if ((object)p == null) return false;
			// Equality uses the id alone; name, values and sub-name are ignored.
			return (this.pageParamId == p.pageParamId);
		}

		public object Clone()
		{
			return (ServicePageParam)this.MemberwiseClone();
		}

		[DataMember]
		[ObjectLogger]
		private string itemId;
		public string ItemId
		{
			get { return this.itemId; }
			set { this.itemId = value; }
		}

		[DataMember(EmitDefaultValue=false)]
		[ObjectLogger]
		private string parentItemId;
		public string ParentItemId
		{
			get { return this.parentItemId; }
			set { this.parentItemId = value; }
		}

		[DataMember(EmitDefaultValue = false)]
		[ObjectLogger]
		private string pageParamSubName;
		public string PageParamSubName
		{
			get { return this.pageParamSubName; }
			set { this.pageParamSubName = value; }
		}

		[DataMember]
		[ObjectLogger(SearchKey = true)]
		private int pageParamId;
		public int PageParamId
		{
			get { return this.pageParamId; }
			set { this.pageParamId = value; }
		}

		[DataMember(EmitDefaultValue = false)]
		[ObjectLogger]
		private int? parentPageParamId;
		public int? ParentPageParamId
		{
			get { return this.parentPageParamId; }
			set { this.parentPageParamId = value; }
		}

		[DataMember(EmitDefaultValue = false)]
		[ObjectLogger]
		private string pageParamName;
		public string PageParamName
		{
			get { return this.pageParamName; }
			set { this.pageParamName = value; }
		}

		[DataMember(EmitDefaultValue = false)]
		[ObjectLogger]
		private decimal pageParamType;
		public decimal PageParamType
		{
			get { return this.pageParamType; }
			set { this.pageParamType = value; }
		}

		[DataMember(EmitDefaultValue = false)]
		[ObjectLogger]
		private string stringValue;
		public string StringValue
		{
			get { return this.stringValue; }
			set { this.stringValue = value; }
		}

		[DataMember(EmitDefaultValue = false)]
		[ObjectLogger]
		private decimal? decimalValue;
		public decimal? DecimalValue
		{
			get { return this.decimalValue; }
			set { this.decimalValue = value; }
		}

		[DataMember(EmitDefaultValue = false)]
		[ObjectLogger]
		private string defaultStringValue;
		/// <summary>
		/// The property name is misspelled, but it is the public contract, so renaming it breaks
		/// callers.
		/// </summary>
		public string DefalutStringValue
		{
			get { return this.defaultStringValue; }
			set { this.defaultStringValue = value; }
		}

		[DataMember(EmitDefaultValue = false)]
		[ObjectLogger]
		private decimal? defaultDecimalValue;
		public decimal? DefalutDecimalValue
		{
			get { return this.defaultDecimalValue; }
			set { this.defaultDecimalValue = value; }
		}

		public static List<ServicePageParam> Sort(List<ServicePageParam> obj)
		{
			List<ServicePageParam> newList = new List<ServicePageParam>();
			// Only top-level entries with a sub-name get a synthetic "SUB.<sub-name>" header node.
			// Distinct() compares by PageParamId, so two entries with the same sub-name and
			// different ids both pass, and the Exists check below is what keeps their header
			// single.
			var subParams = obj.Where(o => o.PageParamSubName != null && !o.ParentPageParamId.HasValue).Distinct().ToList();
			foreach (var item in subParams)
			{
				// A header has PageParamId 0 and no ParentItemId, so it becomes a root of the
				// resulting tree.
				var newItem = new ServicePageParam() { ItemId = string.Format("SUB.{0}", item.PageParamSubName), PageParamName = item.PageParamSubName };
				if (!newList.Exists(o => o.ItemId == string.Format("SUB.{0}", item.PageParamSubName)))
					newList.Add(newItem);
			}

			// Every input item is mutated in place and follows all headers, so headers always come
			// first in the returned list.
			foreach (var item in obj)
			{
				// Example: id 12 with sub-name "A" gets ItemId "12.A"; with no sub-name it gets
				// "12".
				item.ItemId = string.IsNullOrEmpty(item.PageParamSubName) ? item.PageParamId.ToString() : string.Format("{0}.{1}", item.PageParamId, item.PageParamSubName);
				// With a sub-name, a top-level item hangs under "SUB.A", and a child of 7 hangs
				// under "7.A", so parent links stay inside the same sub-name branch.
				item.ParentItemId = string.IsNullOrEmpty(item.PageParamSubName)
					? (item.ParentPageParamId.HasValue ? item.ParentPageParamId.ToString() : null)
					: (!item.ParentPageParamId.HasValue ? string.Format("SUB.{0}", item.PageParamSubName) : string.Format("{0}.{1}", item.ParentPageParamId, item.PageParamSubName));

				newList.Add(item);
			}
			return newList;
		}
	}
}
