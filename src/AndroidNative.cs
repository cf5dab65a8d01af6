/*
 * Declares enums whose explicit integer values encode license-check results, in-app product kinds,
 * camera capture modes, yes/no flags and permission states.
 */
using UnityEngine;





public enum AN_LicenseRequestResult {
	RESULT_LICENSED							= 0,
	RESULT_RETRY 							= 1,
	RESULT_NOT_LICENSED 					= 2,
	ERROR_CHECK_IN_PROGRESS 				= 3,
	ERROR_INVALID_PACKAGE_NAME                          = 4,
	ERROR_INVALID_PUBLIC_KEY 				= 5,
	ERROR_MISSING_PERMISSION 				= 6,
	ERROR_NON_MATCHING_UID 					= 7,
	ERROR_NOT_MARKET_MANAGED		        	= 8,
	ERROR_UNKNOWN 						= 9 
	
	
}



public enum AN_InAppType {
	Consumable					= 0,
	NonConsumable 					= 1,
	Subscription 					= 2
	
	
}


public enum AN_CameraCaptureType {
	Thumbnail					= 0,
	FullSizePhoto					= 1
	
}


/// <summary>
/// Yes is 0, so a default or unset AN_Bool reads as Yes, not No.
/// </summary>
public enum AN_Bool {
	Yes							= 0,
	No 							= 1
	
}


public enum AN_PermissionState {
	PERMISSION_GRANTED				= 0,
	PERMISSION_DENIED				= -1
	
}
