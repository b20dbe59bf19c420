namespace PRIVEMEX.Libs.Census
{
		/// <summary>
		/// Census geocoder benchmarks, passed by name (ToString()) as the benchmark parameter.
		/// </summary>
		public enum CensusBenchmarkEnum
		{
				Public_AR_Current
		}

		/// <summary>
		/// Census geocoder vintages, passed by name (ToString()) as the vintage parameter.
		/// </summary>
		public enum CensusVintageEnum
		{
				Current_Current
		}
}
