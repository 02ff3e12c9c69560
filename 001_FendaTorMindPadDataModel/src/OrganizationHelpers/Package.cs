namespace FendaTor.MindPad.DataModel.OrganizationHelpers
{
}
