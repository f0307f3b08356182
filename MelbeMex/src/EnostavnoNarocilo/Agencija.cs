	#pragma warning disable 1591

	namespace EnostavnoNarocilo {
		
		
		/// <remarks/>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
		[System.SerializableAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
		public enum Agencija {
			
			/// <remarks/>
			[System.Xml.Serialization.XmlEnumAttribute("9")]
			Item9,
			
			/// <remarks/>
			[System.Xml.Serialization.XmlEnumAttribute("91")]
			Item91,
			
			/// <remarks/>
			[System.Xml.Serialization.XmlEnumAttribute("92")]
			Item92,
		}
	}

	#pragma warning restore 1591
