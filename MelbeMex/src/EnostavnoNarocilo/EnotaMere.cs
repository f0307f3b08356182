	#pragma warning disable 1591

	namespace EnostavnoNarocilo {
		
		
		/// <remarks/>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
		[System.SerializableAttribute()]
		[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
		[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
		public enum EnotaMere {
			
			/// <remarks/>
			ACR,
			
			/// <remarks/>
			AMT,
			
			/// <remarks/>
			APX,
			
			/// <remarks/>
			ASM,
			
			/// <remarks/>
			ASV,
			
			/// <remarks/>
			BTU,
			
			/// <remarks/>
			C0,
			
			/// <remarks/>
			CEL,
			
			/// <remarks/>
			CMK,
			
			/// <remarks/>
			CMT,
			
			/// <remarks/>
			DAY,
			
			/// <remarks/>
			DMT,
			
			/// <remarks/>
			EA,
			
			/// <remarks/>
			FAH,
			
			/// <remarks/>
			FOT,
			
			/// <remarks/>
			GJO,
			
			/// <remarks/>
			GLI,
			
			/// <remarks/>
			GRM,
			
			/// <remarks/>
			GWH,
			
			/// <remarks/>
			HLT,
			
			/// <remarks/>
			HUR,
			
			/// <remarks/>
			INH,
			
			/// <remarks/>
			JOU,
			
			/// <remarks/>
			KBA,
			
			/// <remarks/>
			KEL,
			
			/// <remarks/>
			KGM,
			
			/// <remarks/>
			KHZ,
			
			/// <remarks/>
			KJO,
			
			/// <remarks/>
			KMT,
			
			/// <remarks/>
			KVT,
			
			/// <remarks/>
			KWH,
			
			/// <remarks/>
			KWT,
			
			/// <remarks/>
			LNE,
			
			/// <remarks/>
			LTR,
			
			/// <remarks/>
			MAL,
			
			/// <remarks/>
			MAW,
			
			/// <remarks/>
			MGM,
			
			/// <remarks/>
			MHZ,
			
			/// <remarks/>
			MIN,
			
			/// <remarks/>
			MLT,
			
			/// <remarks/>
			MMT,
			
			/// <remarks/>
			MON,
			
			/// <remarks/>
			MTK,
			
			/// <remarks/>
			MTQ,
			
			/// <remarks/>
			MTR,
			
			/// <remarks/>
			MWH,
			
			/// <remarks/>
			NAR,
			
			/// <remarks/>
			NRL,
			
			/// <remarks/>
			ONZ,
			
			/// <remarks/>
			OZA,
			
			/// <remarks/>
			OZI,
			
			/// <remarks/>
			P1,
			
			/// <remarks/>
			PCE,
			
			/// <remarks/>
			PGE,
			
			/// <remarks/>
			PND,
			
			/// <remarks/>
			PPM,
			
			/// <remarks/>
			PTI,
			
			/// <remarks/>
			PTN,
			
			/// <remarks/>
			QAN,
			
			/// <remarks/>
			QTI,
			
			/// <remarks/>
			RTO,
			
			/// <remarks/>
			SEC,
			
			/// <remarks/>
			ST,
			
			/// <remarks/>
			TNE,
			
			/// <remarks/>
			VLT,
			
			/// <remarks/>
			WHR,
			
			/// <remarks/>
			WRD,
			
			/// <remarks/>
			WTT,
			
			/// <remarks/>
			YRD,
		}
	}

	#pragma warning restore 1591
