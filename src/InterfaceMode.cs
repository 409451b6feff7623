public enum InterfaceMode {
	Game,
	Win,
	Loose
}
