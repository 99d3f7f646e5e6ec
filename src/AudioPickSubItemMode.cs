/// <summary>
/// Values are explicit, so stored numbers survive reordering. Keep existing numbers fixed.
/// </summary>
public enum AudioPickSubItemMode {
	Disabled = 0, // Audio item is disabled until setting of play mode 
	Random = 1, // Audio clip is picked randomly 
	RandomNotSameTwice = 2, // Audio is picked randomly but always not twice the same 
	Sequence = 3, // Audio clips are played in given order 
	SequenceWithRandomStart = 4, // Audio clips are played in given order but first audio is random 
	AllSimultaneously = 5, // All items are played together 
	TwoSimultaneously = 6, // Two random items are played together 
	StartLoopSequenceWithFirst = 7, // All together at startup but loop sequential on finish 
}
