	#pragma warning disable 1591

	namespace EnostavnoNarocilo {
		
		
		/// <remarks/>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
		[System.SerializableAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
		public enum FunkcijaDokumenta {
			
			/// <remarks/>
			[System.Xml.Serialization.XmlEnumAttribute("1")]
			Item1,
			
			/// <remarks/>
			[System.Xml.Serialization.XmlEnumAttribute("5")]
			Item5,
			
			/// <remarks/>
			[System.Xml.Serialization.XmlEnumAttribute("7")]
			Item7,
			
			/// <remarks/>
			[System.Xml.Serialization.XmlEnumAttribute("9")]
			Item9,
			
			/// <remarks/>
			[System.Xml.Serialization.XmlEnumAttribute("31")]
			Item31,
			
			/// <remarks/>
			[System.Xml.Serialization.XmlEnumAttribute("43")]
			Item43,
		}
	}

	#pragma warning restore 1591
