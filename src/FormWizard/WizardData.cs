/*
 * Holds the settings a device wizard gathers for one ADAM or APAX device: name, address, timeouts,
 * IP endpoint, checksum flag and per-slot arrays for up to 32 slots. The module-type setters
 * rename the device after the chosen module unless m_bIsModifiedDvzName is set, so that flag must
 * be set before a type change if a typed name is to survive. The ADAM-4000 and ADAM-6000 setters
 * share m_IdxConv4k and reallocate it to the new type's channel count, dropping its old contents.
 * Static helpers give per-kind channel counts for APAX-5000 types, returning 0 for any type they
 * do not list.
 */
namespace AdamOPC.FormWizard
{
	using System.Windows.Forms;
	using Advantech.Adam;

	public class WizardData
	{
		/// <summary>
		/// When true, the module-type setters leave m_strDvzName untouched.
		/// </summary>
		public bool		m_bIsModifiedDvzName;

		private			AdamType		m_adamDeviceType;

		private			Adam4000Type	m_adam4000ModuleType;
		private			Adam5000Type	m_adam5000ModuleType;
		private			Adam6000Type	m_adam6000ModuleType;
		private			Apax5000Type	m_apax5000ModuleType;
		/// <summary>
		/// Fixed at 8 entries for ADAM-5000 and 32 for APAX-5000. Only getters are exposed, so
		/// callers fill these arrays in place.
		/// </summary>
		private			Adam5000Type[]	m_adam5000ModuleTypes;
		private			Apax5000Type[]	m_apax5000ModuleTypes;

		public	string	m_strDvzName;

		public	int		m_iAddr;
		public	int		m_iTimeout_Read;
		public	int		m_iTimeout_Write;
		public	int		m_iTimeout_Suspend;
		public	int		m_iTimeout_Period;
		public	int		m_iTimeout_Delay;

		public	string	m_strIP;
		public	int		m_iTCPPort;
		public	bool	m_bCheckSum;

		/// <summary>
		/// Stays null until the 4000 or 6000 type setter receives a value different from the
		/// current one. Setting the default type first therefore leaves it null.
		/// </summary>
		public	int[]	m_IdxConv4k;

		public	string[]	m_Slot_Names;
		public	int[]		m_Slot_Addrs4X;
		public	int[]		m_Slot_Addrs0X;
		/// <summary>
		/// Jagged array of 32 slots, each given its own 32-element row by the constructor loop
		/// below.
		/// </summary>
		public	int[][]		m_Slot_IdxConv;


		// Constructor
		public WizardData(  )
		{

			m_bIsModifiedDvzName	=	false;

			m_adamDeviceType	=	default( AdamType );
			m_strDvzName		=	"NewDevice";

			m_iAddr				=	1;

			m_adam4000ModuleType	=	default( Adam4000Type );
			m_adam5000ModuleType	=	default( Adam5000Type );
			m_adam6000ModuleType	=	default( Adam6000Type );
			m_apax5000ModuleType	=	default( Apax5000Type );
			m_adam5000ModuleTypes	=	new Adam5000Type[8];
			m_apax5000ModuleTypes	=	new Apax5000Type[32];

			m_iTimeout_Read		=	1000;
			m_iTimeout_Write	=	1000;
			m_iTimeout_Suspend	=	3;
			m_iTimeout_Period	=	5000;
			m_iTimeout_Delay	=	0;

			m_strIP				=	"10.0.0.1";
			m_iTCPPort			=	502;

			m_IdxConv4k			=	null;

			m_Slot_Names		=	new string[32];
			m_Slot_Addrs4X		=	new int[32];
			m_Slot_Addrs0X		=	new int[32];
			m_Slot_IdxConv		=	new int[32][];

			for( int i = 0; i < 32; ++i )
				m_Slot_IdxConv[i] = new int [ 32 ];
			// i

			m_bCheckSum			=	false;
		}	//	WizardData
		

		public AdamType AdamDeviceType
		{
			get {
				return m_adamDeviceType;
			}
			set {
				m_adamDeviceType = value;


			}
		}	//	AdamDeviceType


		public Adam5000Type Adam5000ModuleType
		{
			get {
				return m_adam5000ModuleType;
			}
			set {
				// Only a real change renames the device, so reassigning the same type keeps the
				// current name. Unlike the 4000 and 6000 setters, this one does not touch
				// m_IdxConv4k.
				if( m_adam5000ModuleType != value			&& !m_bIsModifiedDvzName )
					m_strDvzName	=	UtInfo.GetStrModuleName_5k( value, "_" );

				m_adam5000ModuleType = value;
			}
		}	//	Adam5000ModuleType


		public Adam4000Type Adam4000ModuleType
		{
			get {
				return m_adam4000ModuleType;
			}
			set {
				if( m_adam4000ModuleType != value )
				{
					if( !m_bIsModifiedDvzName )
						m_strDvzName	=	UtInfo.GetStrModuleName_4k( value, "_" );

					// The array length depends on the model: 4024 and 4021 count output channels,
					// 4016 counts inputs plus outputs, 4080 and 4080D count counters, and any
					// other model counts analog inputs. The old array is replaced, not resized.
					if( value == Adam4000Type.Adam4024 ||
						value == Adam4000Type.Adam4021 )
						m_IdxConv4k	=	new int [ AnalogOutput.GetChannelTotal( value ) ];
					else
					if( value == Adam4000Type.Adam4016 )
						m_IdxConv4k	=	new int [ AnalogInput.GetChannelTotal( value ) + AnalogOutput.GetChannelTotal( value ) ];
					else
					if( value == Adam4000Type.Adam4080 ||
						value == Adam4000Type.Adam4080D)
						m_IdxConv4k =	new int [ Counter.GetChannelTotal( value ) ];
					else
						m_IdxConv4k	=	new int [ AnalogInput.GetChannelTotal( value ) ];
				}	//	if

				m_adam4000ModuleType = value;
			}
		}	//	Adam4000ModuleType


		public Adam6000Type Adam6000ModuleType
		{
			get {
				return m_adam6000ModuleType;
			}
			set {
				if( m_adam6000ModuleType != value )
				{
					if( !m_bIsModifiedDvzName )
						m_strDvzName	=	UtInfo.GetStrModuleName_6k( value, "_" );

					// Same scheme as the 4000 setter: 6022 and 6024 take inputs plus outputs, 6051
					// takes counters, 6224 takes outputs, and all others take analog inputs.
					if( value == Adam6000Type.Adam6022 ||
						value == Adam6000Type.Adam6024 )
						m_IdxConv4k	=	new int [ AnalogInput.GetChannelTotal( value ) + AnalogOutput.GetChannelTotal( value ) ];
					else
					if( value == Adam6000Type.Adam6051 )
						m_IdxConv4k =	new int [ Counter.GetChannelTotal( value ) ];
					else
					if( value == Adam6000Type.Adam6224 )
						m_IdxConv4k	=	new int [ AnalogOutput.GetChannelTotal( value ) ];
					else
						m_IdxConv4k	=	new int [ AnalogInput.GetChannelTotal( value ) ];
				}	//	if

				m_adam6000ModuleType = value;
			}
		}	//	Adam6000ModuleType


		public Apax5000Type Apax5000ModuleType
		{
			get {
				return m_apax5000ModuleType;
			}
			set {
				if( m_apax5000ModuleType != value			&& !m_bIsModifiedDvzName )
					m_strDvzName	= UtInfo.GetStrModuleName_Apax5k( value, "_" );

				m_apax5000ModuleType = value;
			}
		}	//	Apax5000ModuleType


		public Adam5000Type[] Adam5000ModuleTypes
		{
			get {
				return m_adam5000ModuleTypes;
			}
		}	//	Adam5000ModuleTypes


		public Apax5000Type[] Apax5000ModuleTypes
		{
			get {
				return m_apax5000ModuleTypes;
			}
		}	//	Apax5000ModuleTypes


		/// <summary>
		/// Returns 8 for Apax5013, 12 for Apax5017, 5017H and 5018, and 0 for anything else. The
		/// sibling helpers below follow the same pattern with their own tables.
		/// </summary>
		public static int AnalogInput_GetChannelTotal( Apax5000Type aType )
		{
			int		iChannelTotal	=	0;

			if( aType == Apax5000Type.Apax5013 )
				iChannelTotal	=	8;
			else
			if( aType == Apax5000Type.Apax5017 ||
				aType == Apax5000Type.Apax5017H ||
				aType == Apax5000Type.Apax5018 )
				iChannelTotal	=	12;

			return iChannelTotal;
		}	//	AnalogInput_GetChannelTotal


		public static int AnalogOutput_GetChannelTotal( Apax5000Type aType )
		{
			int		iChannelTotal	=	0;

			if( aType == Apax5000Type.Apax5028 )
				iChannelTotal	=	8;

			return iChannelTotal;
		}	//	AnalogOutput_GetChannelTotal


		public static int DigitalInput_GetChannelTotal( Apax5000Type aType )
		{
			int		iChannelTotal	=	0;

			if( aType == Apax5000Type.Apax5040 )
				iChannelTotal	=	24;
			else
			if( aType == Apax5000Type.Apax5045 )
				iChannelTotal	=	12;
			else
			if( aType == Apax5000Type.Apax5080 )
				iChannelTotal	=	4;

			return iChannelTotal;
		}	//	DigitalInput_GetChannelTotal


		/// <summary>
		/// Apax5045 and Apax5080 also appear in the digital-input table, so one type can report
		/// both directions; for example, Apax5080 gives 4 inputs and 4 outputs.
		/// </summary>
		public static int DigitalOutput_GetChannelTotal( Apax5000Type aType )
		{
			int		iChannelTotal	=	0;

			if( aType == Apax5000Type.Apax5045 )
				iChannelTotal	=	12;
			else
			if( aType == Apax5000Type.Apax5046 )
				iChannelTotal	=	24;
			else
			if( aType == Apax5000Type.Apax5060 )
				iChannelTotal	=	12;
			else
			if( aType == Apax5000Type.Apax5080 )
				iChannelTotal	=	4;

			return iChannelTotal;
		}	//	DigitalOutput_GetChannelTotal


		/// <summary>
		/// Apax5080 is the only type listed with counters.
		/// </summary>
		public static int Counter_GetChannelTotal( Apax5000Type aType )
		{
			int		iChannelTotal	=	0;

			if( aType == Apax5000Type.Apax5080 )
				iChannelTotal	=	8;

			return iChannelTotal;
		}	//	Counter_GetChannelTotal

	}	//	WizardData
	//	class

	// ---		END		--- //
}	//	AdamOPC.FormWizard
