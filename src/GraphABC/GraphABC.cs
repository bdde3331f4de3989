namespace GraphABC {
}
