/*
 * Holds the parameters of one lookup request: an optional point or search address, the kind of API
 * call, an optional district type and an optional effective date.
 */
using System;

namespace PRIVEMEX.Libs.Cicero
{
		public class CiceroQuery
		{
				/// <summary>
				/// Members are numbered from 1, so default(Api), which is 0, matches none of them.
				/// </summary>
				public enum Api
				{
						Legislative_District = 1,
						NonLegislative_District = 2,
						Official = 3,
						Account = 4
				}

				public decimal? Latitude { get; set; }
				public decimal? Longitude { get; set; }
				public string DistrictType { get; set; }
				public string SearchAddress { get; set; }
				public Api ApiCallType { get; set; }
				public DateTime? EffectiveDate { get; set; }

				/// <summary>
				/// districtType and searchAddress default to empty strings rather than null, and
				/// latitude and longitude may both be null.
				/// </summary>
				public CiceroQuery(decimal? latitude, decimal? longitude, Api apiCallType, string districtType = "", string searchAddress = "", DateTime? effectiveDate = null)
				{
						Latitude = latitude;
						Longitude = longitude;
						ApiCallType = apiCallType;
						DistrictType = districtType;
						SearchAddress = searchAddress;
						// Both branches leave the value as given, so a null date stays null.
						EffectiveDate = effectiveDate != null ? effectiveDate : null;
				}
		}
}
