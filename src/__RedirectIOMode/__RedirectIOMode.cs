namespace __RedirectIOMode {
}
