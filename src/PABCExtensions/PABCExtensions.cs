namespace PABCExtensions {
}
