	#pragma warning disable 1591

	namespace EnostavnoNarocilo {
		
		
		/// <remarks/>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
		[System.SerializableAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
		public enum VrstaArtikla {
			
			/// <remarks/>
			CU,
			
			/// <remarks/>
			RC,
			
			/// <remarks/>
			SER,
		}
	}

	#pragma warning restore 1591
