public enum MusicType
{
	MusicHome,
	MusicPlay
}
