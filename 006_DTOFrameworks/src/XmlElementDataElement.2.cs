namespace DTOFrameworks
{
}
